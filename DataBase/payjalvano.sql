-- payjalvano: how each order source (code) wants its report: paper, colour and font scheme,
-- border, astrologer and printing style.
CREATE TABLE orders_api (code TEXT, Paper TEXT, ColorScheme TEXT, FontScheme TEXT, Border TEXT, AstrologerName TEXT, printingstylename TEXT);
INSERT INTO orders_api VALUES
('JalvaNo-Web','A4','Standard','Standard','Plain','JalvaNo','Special-Book');
