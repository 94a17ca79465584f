1055|onair|21:14|Thunder Road Trip|Iron Lanterns|03:58
