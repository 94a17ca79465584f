Station: Ola 91.4
Now on air:
Dimitra Sol
Aegean Nights
