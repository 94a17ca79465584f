var player = {"onair":{"artist":"Mademoiselle Ete","title":"Soleil De Minuit"}};
