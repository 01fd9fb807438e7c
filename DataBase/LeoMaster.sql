-- LeoMaster: colour and font schemes, options, ayanamsas, chart and printing styles, questions and
-- prediction texts.

-- SchValue: 82 colours, r#g#b each, joined by '$'. SchSelected 'True' marks the scheme in use.
CREATE TABLE colormaster (SchName TEXT, SchValue TEXT, SchSelected TEXT);
INSERT INTO colormaster VALUES
('Standard','255#255#255$0#0#0$0#0#0$255#255#255$0#0#0$0#0#0$0#0#0$0#0#0$255#255#255$0#0#0$0#0#0$0#0#0$0#0#0$255#255#255$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$139#0#0$0#0#128$0#100#0$128#0#128$139#69#19$0#0#0$139#0#0$0#0#128$0#100#0$128#0#128$139#69#19$0#0#0$139#0#0$0#0#128$0#100#0$128#0#128$139#69#19$0#0#0$139#0#0$0#0#128$0#100#0$128#0#128$139#69#19$0#0#0$139#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$255#255#255$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0','True'),
('BlackWhite','255#255#255$0#0#0$0#0#0$255#255#255$0#0#0$0#0#0$0#0#0$0#0#0$255#255#255$0#0#0$0#0#0$0#0#0$0#0#0$255#255#255$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$255#255#255$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0$0#0#0','False');

-- SchVal: 27 fonts, family#size#style each, joined by '$' (style 0 plain, 1 bold, 2 italic ...).
-- SchSelect 1 or more marks a scheme chosen for its language; the program sets 2 on the order's one.
CREATE TABLE fontmaster (SchName TEXT, SchLang TEXT, SchLangCode INTEGER, SchSelect INTEGER, SchVal TEXT);
INSERT INTO fontmaster VALUES
('Standard','English',0,1,'Arial#14#1$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0$Arial#10#0'),
('Standard','Hindi',1,1,'Mangal#14#1$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0$Mangal#10#0'),
('Standard','Gujarati',2,1,'Shruti#14#1$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0$Shruti#10#0'),
('Standard','Tamil',4,1,'Latha#14#1$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0$Latha#10#0'),
('Standard','Bengali',7,1,'Vrinda#14#1$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0$Vrinda#10#0'),
('Standard','Oriya',10,1,'Kalinga#14#1$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0$Kalinga#10#0');

-- Options by ID, as LoadOptionsFromDatabase reads them: Set0 the display copy, Set1 the
-- calculation option.
CREATE TABLE LeoPalmAO (ID INTEGER, OptName TEXT, Set0 TEXT, Set1 TEXT, Set2 TEXT);
INSERT INTO LeoPalmAO VALUES
(1,'DisplayFlag','1','1',''),
(2,'AyanamsaName','L','L',''),
(3,'AshtakVarga','0','0',''),
(4,'UNPFlag','0','0',''),
(5,'RahuFlag','1','1',''),
(6,'ChartStyle','1','1',''),
(7,'MatchingStyle','0','0',''),
(8,'VarshphalMethod','0','0',''),
(10,'DisplayColorScheme','Standard','Standard',''),
(11,'Language','0','0',''),
(12,'ReportNote','','',''),
(13,'ScriptMode','0','0',''),
(14,'BirthDate','','',''),
(15,'BirthTime','','',''),
(16,'Country','','India',''),
(17,'CountryCode','','Ind.',''),
(18,'State','','Delhi',''),
(19,'StateCode','','',''),
(20,'District','','New Delhi',''),
(21,'City','','Delhi',''),
(22,'Latitude','','28:39:00:N',''),
(23,'Longitude','','77:13:00:E',''),
(24,'Zone','','82:30:00:E',''),
(25,'TCorString','','S',''),
(28,'EndPageName','','',''),
(29,'PrinterName','','',''),
(30,'PageName','','A4',''),
(32,'Paddhati','0','0',''),
(34,'AstPlanetOrder','0','0',''),
(35,'AstRasiOrder','0','0',''),
(36,'AstHouseAsPer','0','0',''),
(37,'PrintColorScheme','Standard','Standard',''),
(38,'Package','0','0',''),
(39,'Model','','',''),
(40,'DisplayBorder','','Plain',''),
(41,'PrintBorder','','Plain',''),
(42,'PrintOption','0','0',''),
(43,'Combust','0','0',''),
(44,'AshtottariOption','0','0',''),
(45,'CalanderMode','0','0',''),
(46,'AyanamsaNameForKP','K','K',''),
(47,'AstrologerColorScheme','','Standard',''),
(48,'AstrologerFontScheme','','Standard',''),
(49,'PageNoCenterFlag','1','1',''),
(51,'PrintFontScheme','','Standard',''),
(52,'StyleForCharts','Special','Special',''),
(53,'PrintingStyleName','Special-Book','Special-Book','');

-- Value: name;day/month/year;value in degrees at that date;yearly motion in seconds. f2: the order.
CREATE TABLE ayanamsa_master (Value TEXT, f2 INTEGER);
INSERT INTO ayanamsa_master VALUES
('Lahiri;01/01/1900;22.4603;50.2564',1),
('Raman;01/01/1900;21.0141;50.3333',2),
('KP;01/01/1900;22.3667;50.2388',3);

-- Chart styles: for each chart kind the design to draw, its border (a name ending in .png is an image
-- under Images/Charts/ChartsBorder, any other name a FrameDesign) and the border's shape.
CREATE TABLE StyleMaster (Style TEXT, Chart TEXT, DesignName TEXT, BorderName TEXT, BorderType TEXT, DisplayFlag INTEGER);
INSERT INTO StyleMaster VALUES
('Special','North Indian','North','Plain.png','Rect',1),
('Special','South Indian','South','Plain.png','Rect',1),
('Special','Bengali','Bengali','Plain.png','Rect',1),
('Special','Oriya','Oriya','Plain.png','Rect',1),
('Special','Western','Western','Plain.png','Circle',1),
('Special','Sri Lankan','SriLankan','Plain.png','Rect',1),
('Special','Miscellaneous','Shannadi','Plain.png','Rect',1),
('Special','Miscellaneous','Loshu','Plain.png','Rect',1),
('Special','Miscellaneous','Sudarshan','Plain.png','Rect',1),
('Special','Miscellaneous','Triptaki','Plain.png','Rect',1),
('Classic','North Indian','North','Frame','Rect',1),
('Classic','South Indian','South','Frame','Rect',1),
('Classic','Bengali','Bengali','Frame','Rect',1),
('Classic','Oriya','Oriya','Frame','Rect',1),
('Classic','Western','Western','Frame','Circle',1),
('Classic','Sri Lankan','SriLankan','Frame','Rect',1),
('Classic','Miscellaneous','Shannadi','Frame','Rect',1),
('Classic','Miscellaneous','Loshu','Frame','Rect',1),
('Classic','Miscellaneous','Sudarshan','Frame','Rect',1),
('Classic','Miscellaneous','Triptaki','Frame','Rect',1);

CREATE TABLE PrintingStyle (DisplayColor TEXT, StyleName TEXT, Paper TEXT, EndPage TEXT, ChartStyle TEXT, PaperSide TEXT,
  PrintColor TEXT, PrintFont TEXT, PrintBorder TEXT, TableFormat TEXT, AddToPageNo TEXT, Rahu TEXT, Ayanamsa TEXT,
  ForKPAyan TEXT, Combust TEXT, Calender TEXT, Ashtottari TEXT, MatchingStyle TEXT, Varshphal TEXT, Ashtakvarga TEXT,
  PlanetOrder TEXT, RasiOrder TEXT, HouseAsPer TEXT, ChartDeg TEXT, HouseDeg TEXT, DisplayFlag INTEGER,
  DisplayBorder TEXT, StylesForChartDesign TEXT, PrinterType TEXT, LanguageCode INTEGER, ModifyDate TEXT);
INSERT INTO PrintingStyle VALUES
('Standard','Special-Book','A4','','1','0','Standard','Standard','Plain','0','0','1','L','K','0','0','0','0','0','0','0','0','0','0','0',1,'Plain','Special','0',0,'2026/1/1 0:0:0');

-- Where each chart kind sits on the 250 x 250 grid: originX,originY,extentX,extentY.
CREATE TABLE chartstyle (ChartStyleName TEXT, N TEXT, S TEXT, B TEXT, O TEXT, W TEXT);
INSERT INTO chartstyle VALUES
('Standard','0,0,250,250','0,0,250,250','0,0,250,250','0,0,250,250','0,0,250,250');

CREATE TABLE MuhurtaStrings (MuInputString TEXT);
INSERT INTO MuhurtaStrings VALUES
('');

-- Questions by category (Sno_Cat) and language (LanguageCode, as GetLanguageCodeByName gives it).
-- House and Planet: comma-separated house and planet numbers.
CREATE TABLE HMaster (Sno_Cat INTEGER, Sno_Ques INTEGER, Category TEXT, Question TEXT, House TEXT, Planet TEXT, LanguageCode INTEGER);
INSERT INTO HMaster VALUES
(1,1,'General','What does my birth chart say about me?','1,5,9','1,2,5',0),
(1,2,'General','How will my career progress?','2,6,10','1,3,6',0),
(2,1,'Marriage','When will I get married?','2,7,11','5,6,2',0);

-- Texts by category and key (f3), for the language (SchLangCode) or the default (IsDefault 1).
-- f2: four comma-separated fields; AOCS, AOFS: the colour and font scheme the text asks for.
CREATE TABLE CategoryValues (category INTEGER, SchLangCode INTEGER, IsDefault INTEGER, f3 TEXT, value TEXT, AOCS TEXT, AOFS TEXT, f2 TEXT);
INSERT INTO CategoryValues VALUES
(1,0,1,'Q1','Your chart shows a steady and thoughtful nature.','Standard','Standard','1,1,2,2'),
(1,0,1,'Q2','Work brings slow but lasting gains.','Standard','Standard','1,1,2,2'),
(2,0,1,'Q1','Marriage is favoured in the coming years.','Standard','Standard','1,1,2,2');
