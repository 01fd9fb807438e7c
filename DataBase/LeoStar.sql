-- LeoStar: the free web orders. horostring holds the order's fields joined by '#;$': 2 the source
-- (orders_api.code), 3 the product, 5 the language, 6-17 the first person and 19-30 the second
-- (name, sex, date dd/MM/yyyy, time, country, state, district, city, latitude, longitude, zone,
-- time correction), 32 the prediction flag, 33 the result version, 34 the year, 35 the server settings.
-- status: 3 once the program has taken the order.
CREATE TABLE FreeClientOrderDetails (orderno INTEGER, horostring TEXT, status INTEGER);
INSERT INTO FreeClientOrderDetails VALUES
(112920,'112920#;$01/01/2026#;$JalvaNo-Web#;$web-freekundliweb#;$#;$English#;$Ramesh Kumar#;$Male#;$15/08/1985#;$10:30:00#;$India#;$Delhi#;$New Delhi#;$New Delhi#;$28:36:00:N#;$77:12:00:E#;$82:30:00:E#;$S#;$#;$Sunita Devi#;$Female#;$20/02/1988#;$06:15:00#;$India#;$Maharashtra#;$Mumbai#;$Mumbai#;$18:58:00:N#;$72:50:00:E#;$82:30:00:E#;$S#;$#;$1#;$1#;$#;$0020203100',0),
(112921,'112921#;$01/01/2026#;$JalvaNo-Web#;$web-freematching#;$#;$English#;$Ramesh Kumar#;$Male#;$15/08/1985#;$10:30:00#;$India#;$Delhi#;$New Delhi#;$New Delhi#;$28:36:00:N#;$77:12:00:E#;$82:30:00:E#;$S#;$#;$Sunita Devi#;$Female#;$20/02/1988#;$06:15:00#;$India#;$Maharashtra#;$Mumbai#;$Mumbai#;$18:58:00:N#;$72:50:00:E#;$82:30:00:E#;$S#;$#;$1#;$1#;$#;$0020203100',0),
(112922,'112922#;$01/01/2026#;$JalvaNo-Web#;$web-freenumerology#;$#;$English#;$Ramesh Kumar#;$Male#;$15/08/1985#;$10:30:00#;$India#;$Delhi#;$New Delhi#;$New Delhi#;$28:36:00:N#;$77:12:00:E#;$82:30:00:E#;$S#;$#;$Sunita Devi#;$Female#;$20/02/1988#;$06:15:00#;$India#;$Maharashtra#;$Mumbai#;$Mumbai#;$18:58:00:N#;$72:50:00:E#;$82:30:00:E#;$S#;$#;$1#;$1#;$#;$0020203100',0),
(112923,'112923#;$01/01/2026#;$JalvaNo-Web#;$web-freelalkitab#;$#;$English#;$Ramesh Kumar#;$Male#;$15/08/1985#;$10:30:00#;$India#;$Delhi#;$New Delhi#;$New Delhi#;$28:36:00:N#;$77:12:00:E#;$82:30:00:E#;$S#;$#;$Sunita Devi#;$Female#;$20/02/1988#;$06:15:00#;$India#;$Maharashtra#;$Mumbai#;$Mumbai#;$18:58:00:N#;$72:50:00:E#;$82:30:00:E#;$S#;$#;$1#;$1#;$#;$0020203100',0);
