/*
 * Lays out a chart on ChartCanvas as absolutely positioned TextBlocks. RenderChart first refreshes
 * data through RenderByMode (only for mode 62 with kind 2) and LoadData. It then reads origin and
 * extent for the chart kind from a chartstyle row, derives scale ratios against a 250 by 250
 * design space, and sizes the fonts. For each of twelve houses it draws a sign number and the
 * labels of the entries in that house. Label positions come from coordinate tables, chosen by how
 * many entries share the house and mapped to pixels by ToScreenX and ToScreenY. GetRelation
 * supplies the plus or minus prefix for mode 65.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using LeoCalc;

namespace SolvoTix{
	/// <summary>
	/// LeoChart.xaml の相互作用ロジック
	/// </summary>
	public sealed partial class LeoChart : UserControl{

		/// <summary>
		/// Shares its counters (HouseIndex, EntryIndex, RetryCount, BaseCount, CurrentHouse,
		/// HouseNumber) as fields with the rest of the class, and reuses some of them for unrelated
		/// values such as pixel offsets. Their values after a call are whatever the last loop left.
		/// Elements are only added to ChartCanvas, never removed here, so clearing it is up to the
		/// caller.
		/// </summary>
		internal void RenderChart(){
			// For mode 62 with kind 2, RenderByMode runs with ChartMode forced to 0. That makes it
			// take its lowest-mode branch, and ChartMode is restored to 62 before any layout reads
			// it.
			byte savedMode=ChartMode;
			if(ChartMode==62 && ChartKind==2){
				ChartMode=0;
				RenderByMode();
			}
			ChartMode=savedMode;

			// Two ten-element tables indexed by entry index 0 to 9. At each entry, HouseCodes is
			// compared against them to decide whether a mark glyph is prepended. Both must keep
			// ten elements, because the lookup is guarded by EntryIndex < 10.
			ushort[]exaltationSigns = new ushort[]{0,1,2,10,6,4,12,7,3,9};
			ushort[]debilitationSigns = new ushort[]{0,7,8,4,12,10,6,1,9,3};
			// Must run before the layout, because it sets BaseLabels, SignLabels, altNames,
			// houseLabelList and colorScheme, all of which are read below.
			LoadData();
			string label;
			int x=0;
			int y=0;
			// Recreated on every render. FirstLabelPositions has one row per entry index 0 to 12,
			// and HouseLabelPositions one row per house index 0 to 11. Column 0 holds x and column
			// 1 holds y of the block last placed.
			FirstLabelPositions=new int[13,2];
			HouseLabelPositions=new int[12,2];
			minX=0;
			minY=0;
			// Coordinate tables are in a 250 by 250 design space, so ratioX = extentX/250. For
			// example, an extent of 500 doubles every table coordinate.
			baseWidth=250;
			baseHeight=250;
			string text;
			DataTable styleTable=new DataTable();
			// Single quotes in ChartNote are doubled and a null ChartNote becomes an empty
			// pattern. Only the first returned row is used, so a style with no match makes Rows[0]
			// throw.
			string query="select * from chartstyle where ChartStyleName like '" + (ChartNote ?? "").Replace("'","''") + "'";
			styleTable=DBModule.GetDataTable(query,"LeoMaster",true);

			// Each chart kind 1 to 5 reads its own column, which holds four comma-separated
			// integers: originX, originY, extentX, extentY. Non-integer text makes Convert.ToInt32
			// throw. Any other kind keeps the origin and extent from the previous render.
			if(ChartKind==1){
				originX=Convert.ToSingle(Convert.ToInt32(styleTable.Rows[0]["N"].ToString().Split(new char[]{','})[0]));
				originY=Convert.ToSingle(Convert.ToInt32(styleTable.Rows[0]["N"].ToString().Split(new char[]{','})[1]));
				extentX=Convert.ToSingle(Convert.ToInt32(styleTable.Rows[0]["N"].ToString().Split(new char[]{','})[2]));
				extentY=Convert.ToSingle(Convert.ToInt32(styleTable.Rows[0]["N"].ToString().Split(new char[]{','})[3]));
			}else if(ChartKind==2){
				originX=Convert.ToSingle(Convert.ToInt32(styleTable.Rows[0]["S"].ToString().Split(new char[]{','})[0]));
				originY=Convert.ToSingle(Convert.ToInt32(styleTable.Rows[0]["S"].ToString().Split(new char[]{','})[1]));
				extentX=Convert.ToSingle(Convert.ToInt32(styleTable.Rows[0]["S"].ToString().Split(new char[]{','})[2]));
				extentY=Convert.ToSingle(Convert.ToInt32(styleTable.Rows[0]["S"].ToString().Split(new char[]{','})[3]));
			}else if(ChartKind==3){
				originX=Convert.ToSingle(Convert.ToInt32(styleTable.Rows[0]["B"].ToString().Split(new char[]{','})[0]));
				originY=Convert.ToSingle(Convert.ToInt32(styleTable.Rows[0]["B"].ToString().Split(new char[]{','})[1]));
				extentX=Convert.ToSingle(Convert.ToInt32(styleTable.Rows[0]["B"].ToString().Split(new char[]{','})[2]));
				extentY=Convert.ToSingle(Convert.ToInt32(styleTable.Rows[0]["B"].ToString().Split(new char[]{','})[3]));
			}else if(ChartKind==4){
				originX=Convert.ToSingle(Convert.ToInt32(styleTable.Rows[0]["O"].ToString().Split(new char[]{','})[0]));
				originY=Convert.ToSingle(Convert.ToInt32(styleTable.Rows[0]["O"].ToString().Split(new char[]{','})[1]));
				extentX=Convert.ToSingle(Convert.ToInt32(styleTable.Rows[0]["O"].ToString().Split(new char[]{','})[2]));
				extentY=Convert.ToSingle(Convert.ToInt32(styleTable.Rows[0]["O"].ToString().Split(new char[]{','})[3]));
			}else if(ChartKind==5){
				originX=Convert.ToSingle(Convert.ToInt32(styleTable.Rows[0]["W"].ToString().Split(new char[]{','})[0]));
				originY=Convert.ToSingle(Convert.ToInt32(styleTable.Rows[0]["W"].ToString().Split(new char[]{','})[1]));
				extentX=Convert.ToSingle(Convert.ToInt32(styleTable.Rows[0]["W"].ToString().Split(new char[]{','})[2]));
				extentY=Convert.ToSingle(Convert.ToInt32(styleTable.Rows[0]["W"].ToString().Split(new char[]{','})[3]));
			}
			ratioX=extentX/baseWidth;
			ratioY=extentY/baseHeight;
			TextBlock block;
			Run run,markRun,nameRun,degreeRun,degreeSignRun,markRun2,nameRun2,degreeRun2,degreeSignRun2;
			TextBlock ascBlock;
			// EntryCount bounds the entry indices drawn per house. Package type 3 wins over the
			// mode checks, so mode 81 under package 3 draws 10 entries, not 12.
			if(GlobalFunction.gPackageType==3){
				EntryCount=10;
			}else if(ChartMode==81 || GlobalFunction.OptUNP){
				EntryCount=12;
			}else if(ChartMode==82){
				EntryCount=10;
			}else{
				EntryCount=9;
			}
			// Labels is refilled from BaseLabels on every render because modes 81 and 82 overwrite
			// Labels entries during layout. Without the refill, those names would carry into the
			// next chart.
			for(HouseIndex=0;HouseIndex<13;HouseIndex++){
				Labels[HouseIndex]=BaseLabels[HouseIndex];
			}
			if(GlobalFunction.gPackageType==3){
				AstroMonthName=AppState.ExpandLocalizedSections(resources.GetString("AstroMunthaNm"),ref resources)[0];
				Labels[10]=AstroMonthName;
			}else{
				Labels[10]=BaseLabels[10];
			}
			ChartType=ChartKind;
			// The mean of the horizontal and vertical scale factors drives all font sizes, so text
			// scales uniformly even when the chart is stretched.
			double scale=(scaleX+heightScale)/2;

			// Worked example: with Font10Size 12, ChartSizeValue 2, sizeOffset 0 and scale 1.5,
			// planetFontSize becomes 15. ScaledFontSize becomes 18, or 13 when ChartKind2 is
			// neither 0 nor 11, since 12 minus 3 is 9 and 9 times 1.5 truncates to 13.
			double planetFontSize=ChartSetInfo.Font10Size-AppState.ChartSizeValue+sizeOffset;
			ScaledFontSize=(int)ChartSetInfo.Font10Size;
			if(ChartKind2!=0 && ChartKind2!=11){
				ScaledFontSize=(int)(ChartSetInfo.Font10Size-3);
			}
			ScaledFontSize+=sizeOffset;
			double listFontSize=ChartSetInfo.Font7Size+sizeOffset;
			ScaledFontSize=(int)(ScaledFontSize*scale);
			planetFontSize=(int)(planetFontSize*scale);
			listFontSize=(int)(listFontSize*scale);

			// The side list of entries with their in-sign degrees is drawn only without a
			// background, outside package 13, for chart type 2 and the listed modes.
			if(!HasBackground){
				if(GlobalFunction.gPackageType!=13){
					if(ChartType==2){
						if(ChartMode==0 || ChartMode==61 || ChartMode==62 || ChartMode==65 || ChartMode==99){
							// Here EntryIndex and RetryCount hold pixel x and y rather than
							// indices. Rows step down by 20*heightScale. After the fifth row, x
							// moves to the second column and y resets, giving two columns of five.
							// For example, extentX 200, originX 0 and scaleX 1 put the columns at
							// 60 and 110.
							EntryIndex=Convert.ToInt32(extentX/4+originX+10*scaleX);
							RetryCount=Convert.ToInt32(extentY/4+originY+10*heightScale);
							for(HouseIndex=0;HouseIndex < 10;HouseIndex++){
								chartTitle=houseLabelList[HouseIndex];
								block=new TextBlock();
								run=new Run();
								run.FontFamily=ChartSetInfo.Font11Family;
								run.Text=Labels[HouseIndex];
								run.FontSize=listFontSize;
								run.Foreground=new SolidColorBrush(colorScheme.Palette1[HouseIndex]);
								block.Inlines.Add(run);
								run=new Run();
								run.FontFamily=ChartSetInfo.Font25Family;
								// The degree-minutes text prepared by LoadData, in a font 3 points
								// (scaled) smaller for the same ChartKind2 values that shrink
								// ScaledFontSize.
								run.Text = " " + houseLabelList[HouseIndex];
								if(ChartKind2!=0 && ChartKind2!=11){
									run.FontSize=listFontSize-3*scale;
								}else{
									run.FontSize=listFontSize;
								}
								run.Foreground=new SolidColorBrush(colorScheme.Palette1[HouseIndex]);
								block.Inlines.Add(run);
								block.Uid=HouseIndex.ToString();
								block.TextAlignment=TextAlignment.Center;
								Canvas.SetLeft(block,EntryIndex);
								Canvas.SetTop(block,RetryCount);
								ChartCanvas.Children.Add(block);
								RetryCount+=Convert.ToInt32(20*heightScale);
								if(HouseIndex==4){
									EntryIndex=Convert.ToInt32(extentX/4*2+originX+10*scaleX);
									RetryCount=Convert.ToInt32(extentY/4+originY+10*heightScale);
								}
							}
						}
					}
				}
			}
			// Mode 62 starts from HoraryHouses[1], other modes from HouseCodes[0]. CurrentHouse
			// and HouseNumber then advance by one per house, wrapping 12 to 1.
			if(ChartMode==62){
				currentSign=HoraryHouses[1];
			}else{
				currentSign=HouseCodes[0];
			}
			CurrentHouse=currentSign;
			RetryCount=0;
			// houseCounter is reset only here, so in mode 62 it keeps counting across all twelve
			// houses and indexes SignLabels sequentially.
			houseCounter=0;
			HouseNumber=HoraryHouses[1];
			// BaseCount ends up as the number of occupants of the house, and it selects a denser
			// coordinate table when the house is crowded.
			for(HouseIndex=0;HouseIndex < 12;HouseIndex++){
				BaseCount=0;
				// For chart types 1, 4 and 5, house 0 starts with one extra occupant, so it
				// switches to a denser table one entry earlier than the other houses.
				if(HouseIndex==0){
					if(ChartType==1 || ChartType==4 || ChartType==5){
						BaseCount=1;
					}
				}

				// Only modes below 70 and modes 81 and 82 count occupants. Every other mode fixes
				// BaseCount at 2.
				if(ChartMode < 70 || ChartMode==81 || ChartMode==82){
					if(ChartMode==62){
						for(EntryIndex=1;EntryIndex <= 12;EntryIndex++){
							if(HouseCodes[EntryIndex]==CurrentHouse){
								BaseCount++;
							}
						}
					}else{
						// The count always scans a fixed range of HouseCodes (1 to 12, or 0 to 12
						// for types 2 and 3), independent of EntryCount. Outside mode 62,
						// currentSign equals CurrentHouse, so both comparisons test the same sign.
						if(ChartType==2 || ChartType==3){
							for(EntryIndex=0;EntryIndex <= 12;EntryIndex++){
								if(HouseCodes[EntryIndex]==CurrentHouse){
									BaseCount++;
								}
							}
						}else{
							for(EntryIndex=1;EntryIndex <= 12;EntryIndex++){
								if(HouseCodes[EntryIndex]==currentSign){
									BaseCount++;
								}
							}
						}
					}
				}else{
					BaseCount=2;
				}
				EntryIndex=0;

				// For types 1, 4 and 5, slot 0 of each table row holds the sign number, so
				// BaseCount counts it as one more occupant. Table columns come in x,y pairs: slot
				// k uses columns 2k and 2k+1. For example, two entries in house 0 give 1+2+1 = 4,
				// which selects chartPointsExtended.
				if(ChartType==1 || ChartType==4 || ChartType==5){
					BaseCount++;
					switch(ChartType){
						case 1:
							if(BaseCount <= 3){
								x=ToScreenX(chartPointsBasic[HouseIndex,EntryIndex]);
								y=ToScreenY(chartPointsBasic[HouseIndex,EntryIndex+1]);
							}else if(BaseCount <= 5){
								x=ToScreenX(chartPointsExtended[HouseIndex,EntryIndex]);
								y=ToScreenY(chartPointsExtended[HouseIndex,EntryIndex+1]);
							}else if(BaseCount <= 7){
								x=ToScreenX(chartPointsFull[HouseIndex,EntryIndex]);
								y=ToScreenY(chartPointsFull[HouseIndex,EntryIndex+1]);
							}else{
								x=ToScreenX(chartPointsWide[HouseIndex,EntryIndex]);
								y=ToScreenY(chartPointsWide[HouseIndex,EntryIndex+1]);
							}
							break;
						case 4:
							if(BaseCount <= 6){
								x=ToScreenX(planetPointsC[HouseIndex,EntryIndex]);
								y=ToScreenY(planetPointsC[HouseIndex,EntryIndex+1]);
							}else{
								x=ToScreenX(planetPointsD[HouseIndex,EntryIndex]);
								y=ToScreenY(planetPointsD[HouseIndex,EntryIndex+1]);
							}
							break;
						case 5:
							if(BaseCount <= 6){
								x=ToScreenX(outerPoints[HouseIndex,EntryIndex]);
								y=ToScreenY(outerPoints[HouseIndex,EntryIndex+1]);
							}else{
								x=ToScreenX(innerPoints[HouseIndex,EntryIndex]);
								y=ToScreenY(innerPoints[HouseIndex,EntryIndex+1]);
							}
							break;
					}

					text=NumberLabels[currentSign-1];
					// The sign number's position is recorded by house index, and its colour is
					// picked by the sign rather than by the house index.
					HouseLabelPositions[HouseIndex,0] = x;
					HouseLabelPositions[HouseIndex,1] = y;
					block=new TextBlock();
					// The "tx" prefix separates sign-number blocks from entry blocks, whose Uid is
					// the bare house index.
					block.Uid="tx" + HouseIndex.ToString();
					block.Text=NumberLabels[currentSign-1].ToString();
					block.TextAlignment=TextAlignment.Center;
					block.Foreground=new SolidColorBrush(colorScheme.Palette2[currentSign-1]);
					block.FontFamily=ChartSetInfo.Font25Family;
					block.FontSize=ScaledFontSize;
					Canvas.SetLeft(block,x);
					Canvas.SetTop(block,y);
					ChartCanvas.Children.Add(block);

					if(ChartMode < 70 || ChartMode==81 || ChartMode==82){
						RetryCount=0;
						// RetryCount is raised by 2 before it is used, so the first entry lands in
						// slot 1 (columns 2 and 3) and slot 0 stays with the sign number. Index 0
						// is not drawn in this branch.
						for(EntryIndex=1;EntryIndex <= EntryCount;EntryIndex++){
							if(HouseCodes[EntryIndex]==CurrentHouse){
								RetryCount+=2;
								// Mode 81 takes ArudhaNames shifted down by one, and mode 82 takes
								// altNames at the same index. Both replace the label in Labels
								// until the next render refills it.
								if(ChartMode==81){
									Labels[EntryIndex]=ArudhaNames[EntryIndex-1];
								}else if(ChartMode==82){
									Labels[EntryIndex] = altNames[EntryIndex];
								}
								label="";
								// GetRelation result 0 prefixes the localized "Minus" text, 2
								// prefixes "Plus", and 1 adds nothing.
								if(ChartMode==65){
									DirectionCode=GetRelation(EntryIndex);
									if(DirectionCode==0){
										label+=AppState.ExpandLocalizedSections(resources.GetString("Minus"),ref resources)[0];
									}else if(DirectionCode==2){
										label+=AppState.ExpandLocalizedSections(resources.GetString("Plus"),ref resources)[0];
									}
								}
								label=label+Labels[EntryIndex];
								switch(ChartType){
									case 1:
										if(BaseCount <= 3){
											x=ToScreenX(chartPointsBasic[HouseIndex,RetryCount]);
											y=ToScreenY(chartPointsBasic[HouseIndex,RetryCount+1]);
										}else if(BaseCount <= 5){
											x=ToScreenX(chartPointsExtended[HouseIndex,RetryCount]);
											y=ToScreenY(chartPointsExtended[HouseIndex,RetryCount+1]);
										}else if(BaseCount <= 7){
											x=ToScreenX(chartPointsFull[HouseIndex,RetryCount]);
											y=ToScreenY(chartPointsFull[HouseIndex,RetryCount+1]);
										}else if(RetryCount < 18){
											x=ToScreenX(chartPointsWide[HouseIndex,RetryCount]);
											y=ToScreenY(chartPointsWide[HouseIndex,RetryCount+1]);
										}
										break;
									case 4:
										if(BaseCount <= 6){
											x=ToScreenX(planetPointsC[HouseIndex,RetryCount]);
											y=ToScreenY(planetPointsC[HouseIndex,RetryCount+1]);
										}else{
											x=ToScreenX(planetPointsD[HouseIndex,RetryCount]);
											y=ToScreenY(planetPointsD[HouseIndex,RetryCount+1]);
										}
										break;
									case 5:
										if(BaseCount <= 6){
											x=ToScreenX(outerPoints[HouseIndex,RetryCount]);
											y=ToScreenY(outerPoints[HouseIndex,RetryCount+1]);
										}else{
											x=ToScreenX(innerPoints[HouseIndex,RetryCount]);
											y=ToScreenY(innerPoints[HouseIndex,RetryCount+1]);
										}
										break;
								}
								
								text=label;
								// Positions are recorded by entry index. If an index were drawn
								// twice, the last placement would win.
								FirstLabelPositions[EntryIndex,0] = x;
								FirstLabelPositions[EntryIndex,1] = y;
								block=new TextBlock();
								block.Uid=HouseIndex.ToString();
								// Without either flag, the label is plain text. Otherwise it is
								// built from runs: raised small marks, then the name, then
								// optionally the degree text and a raised "o".
								if(!ShowDegrees && !ShowLabels){
									block.Text=label;
								}else{
									if(ShowLabels){
										// RetroLabels and CombustLabels are indexed by the active
										// set's flag values for this entry.
										markRun=new Run(RetroLabels[GlobalFunction.ActiveSet.Retro[EntryIndex]] + CombustLabels[GlobalFunction.ActiveSet.Combust[EntryIndex]]);
										markRun.BaselineAlignment=BaselineAlignment.TextTop;
										markRun.FontSize=planetFontSize*0.5;
										block.Inlines.Add(markRun);
										if(EntryIndex < 10){
											// The first table is tested first, so if both tables
											// hold the same value for an entry, only the first
											// glyph is shown.
											if(HouseCodes[EntryIndex]== exaltationSigns[EntryIndex]){
												text="\\";
												markRun=new Run(text);
												markRun.BaselineAlignment=BaselineAlignment.TextTop;
												markRun.FontSize=planetFontSize*0.5;
												markRun.FontFamily=new FontFamily("LeoPalmSymbol");
												block.Inlines.Add(markRun);
											}else if(HouseCodes[EntryIndex]==debilitationSigns[EntryIndex]){
												text="]";
												markRun=new Run(text);
												markRun.BaselineAlignment=BaselineAlignment.TextTop;
												markRun.FontSize=planetFontSize*0.5;
												markRun.FontFamily=new FontFamily("LeoPalmSymbol");
												block.Inlines.Add(markRun);
											}
										}
									}
									nameRun=new Run(label);
									block.Inlines.Add(nameRun);
									if(ShowDegrees){
										// FloorModulo by 30 gives the degree within the sign; for
										// example, 47.5 becomes 17.5 before formatting.
										Formatter.FormatDegrees(AngleTimeUtils.FloorModulo(GlobalFunction.ActiveSet.PlanetDegree[EntryIndex],30),out text);
										degreeRun=new Run(text);
										degreeRun.BaselineAlignment=BaselineAlignment.Center;
										degreeRun.FontSize=ScaledFontSize*0.5;
										degreeRun.FontFamily=ChartSetInfo.Font25Family;
										block.Inlines.Add(degreeRun);
										degreeSignRun=new Run("o");
										degreeSignRun.BaselineAlignment=BaselineAlignment.TextTop;
										degreeSignRun.FontSize=ScaledFontSize*0.5;
										degreeSignRun.FontFamily=ChartSetInfo.Font25Family;
										block.Inlines.Add(degreeSignRun);
									}
								}
								block.Uid=HouseIndex.ToString();
								// Font and size are set on the block after its inlines are added.
								// Runs without their own font inherit Font10Family and
								// planetFontSize.
								block.FontFamily=ChartSetInfo.Font10Family;
								block.FontSize=planetFontSize;
								block.TextAlignment=TextAlignment.Center;
								block.Foreground=new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
								Canvas.SetLeft(block,x);
								Canvas.SetTop(block,y);
								ChartCanvas.Children.Add(block);
							}
						}
					}else{
						// Modes of 70 and above (except 81 and 82) draw one bold label per house
						// for types 1, 4 and 5. That label is the HouseCodes value of the house
						// counted from HouseCodes[0], always in slot 1 of the basic table.
						// DirectionCode wraps into 1 to 12; for example, HouseCodes[0] 11 with
						// HouseIndex 3 gives 14, which becomes 2.
						RetryCount=2;
						
						DirectionCode=HouseCodes[0]+HouseIndex;
						if(DirectionCode>12){
							DirectionCode-=12;
						}
						label=HouseCodes[DirectionCode].ToString();
						switch(ChartType){
							case 1:
								x=ToScreenX(chartPointsBasic[HouseIndex,RetryCount]);
								y=ToScreenY(chartPointsBasic[HouseIndex,RetryCount+1]);
								break;
							case 4:
								x=ToScreenX(planetPointsC[HouseIndex,RetryCount]);
								y=ToScreenY(planetPointsC[HouseIndex,RetryCount+1]);
								break;
							case 5:
								x=ToScreenX(outerPoints[HouseIndex,RetryCount]);
								y=ToScreenY(outerPoints[HouseIndex,RetryCount+1]);
								break;
						}
						block=new TextBlock();
						block.Uid=HouseIndex.ToString();
						block.Text=label;
						block.Uid=HouseIndex.ToString();
						block.FontFamily=ChartSetInfo.Font25Family;
						block.FontSize=ScaledFontSize;
						block.FontWeight=FontWeights.Bold;
						block.TextAlignment=TextAlignment.Center;
						block.Foreground=new SolidColorBrush(colorScheme.Palette1[DirectionCode]);
						Canvas.SetLeft(block,x);
						Canvas.SetTop(block,y);
						ChartCanvas.Children.Add(block);
					}
				}else{
					// For types 2 and 3 there is no sign-number slot, and table rows are chosen by
					// sign (HouseNumber or CurrentHouse minus 1) rather than by loop position, so
					// each sign keeps a fixed place on the chart.
					if(ChartMode < 70 || ChartMode==81 || ChartMode==82){
						RetryCount=0;
						// In mode 62, the first pass adds the HoraryHouses entries matching
						// HouseNumber to BaseCount. The second pass draws one SignLabels label for
						// each match, in slots taken before the entries.
						if(ChartMode==62){
							for(ItemIndex=1;ItemIndex <= 12;ItemIndex++){
								if(HouseNumber==HoraryHouses[ItemIndex]){
									BaseCount++;
								}
							}
							for(ItemIndex=1;ItemIndex <= 12;ItemIndex++){
								if(HouseNumber==HoraryHouses[ItemIndex]){
									houseCounter++;
									if(LineWeight==0 || LineWeight==5 || LineWeight==6){
										label=SignLabels[houseCounter-1];
									}else{
										label=SignLabels[houseCounter-1];
									}
									
									if(ChartType==2){
										// The thresholds differ by type: type 2 switches to
										// positionsSetF at 6 occupants, while type 3 switches to
										// planetPointsB only above 6.
										if(BaseCount < 6){
											x=ToScreenX(positionsSetE[HouseNumber-1,RetryCount]);
											y=ToScreenY(positionsSetE[HouseNumber-1,RetryCount+1]);
										}else{
											x=ToScreenX(positionsSetF[HouseNumber-1,RetryCount]);
											y=ToScreenY(positionsSetF[HouseNumber-1,RetryCount+1]);
										}
									}
									if(ChartType==3){
										if(BaseCount <= 6){
											x=ToScreenX(planetPointsA[HouseNumber-1,RetryCount]);
											y=ToScreenY(planetPointsA[HouseNumber-1,RetryCount+1]);
										}else{
											x=ToScreenX(planetPointsB[HouseNumber-1,RetryCount]);
											y=ToScreenY(planetPointsB[HouseNumber-1,RetryCount+1]);
										}
									}
	
									text=label;
									block=new TextBlock();
									block.Uid=HouseIndex.ToString();
									block.Text=label;
									block.FontFamily=ChartSetInfo.Font10Family;
									block.FontSize=planetFontSize;
									block.TextAlignment=TextAlignment.Center;
									block.Foreground=new SolidColorBrush(colorScheme.Palette1[currentSign-1]);
									Canvas.SetLeft(block,x);
									Canvas.SetTop(block,y);
									ChartCanvas.Children.Add(block);
									RetryCount+=2;
								}
							}
						}
						// Mode 62 skips index 0 by bumping the loop variable. The entries continue
						// from the RetryCount left by the horary labels, so they follow them in
						// the same house.
						for(EntryIndex=0;EntryIndex <=EntryCount;EntryIndex++){
							if(ChartMode==62 && EntryIndex==0){
								EntryIndex++;
							}
							if(HouseCodes[EntryIndex]==CurrentHouse){
								if(ChartMode==81 && EntryIndex!=0){
									Labels[EntryIndex]=ArudhaNames[EntryIndex-1];
								}else if(ChartMode==82 && EntryIndex!=0){
									Labels[EntryIndex]=altNames[EntryIndex];
								}
								label="";
								if(ChartMode==65){
									DirectionCode=GetRelation(EntryIndex);
									if(DirectionCode==0){
										label+=AppState.ExpandLocalizedSections(resources.GetString("Minus"),ref resources)[0];
									}else if(DirectionCode==2){
										label+=AppState.ExpandLocalizedSections(resources.GetString("Plus"),ref resources)[0];
									}
								}
								label=label+Labels[EntryIndex];
								if(ChartType==2){
									if(BaseCount < 6){
										x=ToScreenX(positionsSetE[CurrentHouse-1,RetryCount]);
										y=ToScreenY(positionsSetE[CurrentHouse-1,RetryCount+1]);
									}else{
										x=ToScreenX(positionsSetF[CurrentHouse-1,RetryCount]);
										y=ToScreenY(positionsSetF[CurrentHouse-1,RetryCount+1]);
									}
								}
								if(ChartType==3){
									if(BaseCount <= 6){
										x=ToScreenX(planetPointsA[CurrentHouse-1,RetryCount]);
										y=ToScreenY(planetPointsA[CurrentHouse-1,RetryCount+1]);
									}else{
										x=ToScreenX(planetPointsB[CurrentHouse-1,RetryCount]);
										y=ToScreenY(planetPointsB[CurrentHouse-1,RetryCount+1]);
									}
								}
								text=label;
								FirstLabelPositions[EntryIndex,0] = x;
								FirstLabelPositions[EntryIndex,1] = y;
								block=new TextBlock();
								block.Uid=HouseIndex.ToString();
								if(!ShowDegrees && !ShowLabels){
									block.Text=label;
								}else{
									if(ShowLabels){
										markRun2=new Run(RetroLabels[GlobalFunction.ActiveSet.Retro[EntryIndex]] + CombustLabels[GlobalFunction.ActiveSet.Combust[EntryIndex]]);
										markRun2.BaselineAlignment=BaselineAlignment.TextTop;
										markRun2.FontSize=planetFontSize*0.5;
										block.Inlines.Add(markRun2);
										if(EntryIndex < 10){
											if(HouseCodes[EntryIndex]== exaltationSigns[EntryIndex]){
												text="\\";
												markRun2=new Run(text);
												markRun2.BaselineAlignment=BaselineAlignment.TextTop;
												markRun2.FontSize=planetFontSize*0.5;
											 	markRun2.FontFamily=new FontFamily("LeoPalmSymbol");
												block.Inlines.Add(markRun2);
											}else if(HouseCodes[EntryIndex]==debilitationSigns[EntryIndex]){
												text="]";
												markRun2=new Run(text);
												markRun2.BaselineAlignment=BaselineAlignment.TextTop;
												markRun2.FontSize=planetFontSize*0.5;
												markRun2.FontFamily=new FontFamily("LeoPalmSymbol");
												block.Inlines.Add(markRun2);
											}
										}
									}
									nameRun2=new Run(label);
									block.Inlines.Add(nameRun2);
									if(ShowDegrees){
										Formatter.FormatDegrees(AngleTimeUtils.FloorModulo(GlobalFunction.ActiveSet.PlanetDegree[EntryIndex],30),out text);
										degreeRun2=new Run(text);
										degreeRun2.BaselineAlignment=BaselineAlignment.Center;
										degreeRun2.FontSize=ScaledFontSize*0.5;
										degreeRun2.FontFamily=ChartSetInfo.Font25Family;
										block.Inlines.Add(degreeRun2);
										degreeSignRun2=new Run("o");
										degreeSignRun2.BaselineAlignment=BaselineAlignment.TextTop;
										degreeSignRun2.FontSize=ScaledFontSize*0.5;
										degreeSignRun2.FontFamily=ChartSetInfo.Font25Family;
										block.Inlines.Add(degreeSignRun2);
									}
								}
								block.FontFamily=ChartSetInfo.Font10Family;
								block.FontSize=planetFontSize;
								block.TextAlignment=TextAlignment.Center;
								block.Foreground=new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
								Canvas.SetLeft(block,x);
								Canvas.SetTop(block,y);
								ChartCanvas.Children.Add(block);
								RetryCount+=2;
							}
						}
					}else{
						// For types 2 and 3 in the fixed-count modes, DirectionCode equals
						// HouseCodes[0] only when HouseIndex is 0. That house first gets
						// BaseLabels[0] in bold at slot 0, which pushes its house number to slot
						// 1.
						RetryCount=0;
						DirectionCode=HouseCodes[0]+HouseIndex;
						if(DirectionCode>12){
							DirectionCode-=12;
						}
						if(DirectionCode==HouseCodes[0]){
							label=BaseLabels[0];
							if(ChartType==2){
								if(ChartMode>=70 && ChartMode <= 78 || ChartMode==81){
									x=ToScreenX(positionsSetE[DirectionCode-1,RetryCount]);
									y=ToScreenY(positionsSetE[DirectionCode-1,RetryCount+1]);
								}else{
									x=ToScreenX(positionsSetE[DirectionCode-1,RetryCount]);
									y=ToScreenY(positionsSetE[DirectionCode-1,RetryCount+1]);
								}
							}
							if(ChartType==3){
								if(ChartMode>=70 && ChartMode <= 78 || ChartMode==81){
									x=ToScreenX(planetPointsA[DirectionCode-1,RetryCount]);
									y=ToScreenY(planetPointsA[DirectionCode-1,RetryCount+1]);
								}else{
									x=ToScreenX(planetPointsA[DirectionCode-1,RetryCount]);
									y=ToScreenY(planetPointsA[DirectionCode-1,RetryCount+1]);
								}
							}
							ascBlock=new TextBlock();
							ascBlock.Uid=HouseIndex.ToString();
							ascBlock.Text=label;
							ascBlock.FontFamily=ChartSetInfo.Font10Family;
							ascBlock.FontSize=planetFontSize;
							ascBlock.FontWeight=FontWeights.Bold;
							ascBlock.TextAlignment=TextAlignment.Center;
							ascBlock.Foreground=new SolidColorBrush(colorScheme.Palette1[0]);
							Canvas.SetLeft(ascBlock,x);
							Canvas.SetTop(ascBlock,y);
							ChartCanvas.Children.Add(ascBlock);
							RetryCount+=2;
						}
						label=HouseCodes[DirectionCode].ToString();
						if(ChartType==2){
							x=ToScreenX(positionsSetE[DirectionCode-1,RetryCount]);
							y=ToScreenY(positionsSetE[DirectionCode-1,RetryCount+1]);
						}
						if(ChartType==3){
							x=ToScreenX(planetPointsA[DirectionCode-1,RetryCount]);
							y=ToScreenY(planetPointsA[DirectionCode-1,RetryCount+1]);
						}
						block=new TextBlock();
						block.Uid=HouseIndex.ToString();
						block.Text=label;
						block.FontWeight=FontWeights.Bold;
						block.FontFamily=ChartSetInfo.Font10Family;
						block.FontSize=planetFontSize;
						block.TextAlignment=TextAlignment.Center;
						block.Foreground=new SolidColorBrush(colorScheme.Palette1[DirectionCode]);
						Canvas.SetLeft(block,x);
						Canvas.SetTop(block,y);
						ChartCanvas.Children.Add(block);
						RetryCount+=2;
					}
				}
				// CurrentHouse and HouseNumber advance together and wrap 12 to 1. In mode 62 the
				// next sign is read from HoraryHouses[HouseIndex+2]; for example, after house 0 it
				// reads HoraryHouses[2], and it falls back to 0 past the array's end.
				CurrentHouse++;
				if(CurrentHouse>12){
					CurrentHouse-=12;
				}
				HouseNumber++;
				if(HouseNumber>12){
					HouseNumber-=12;
				}
				if(ChartMode==62){
					if(HouseIndex+2 < HoraryHouses.Length){
						currentSign=HoraryHouses[HouseIndex+2];
					}else{
						currentSign=0;
					}
				}else{
					currentSign=CurrentHouse;
				}
			}
		}
		/// <summary>
		/// Converts the entry's house code and its position to counts from the first house
		/// (HouseCodes[0]), then classifies their distance. Same sign gives 1, 1 to 6 ahead gives
		/// 2, and 7 to 11 ahead gives 0. Adding 12 keeps the difference non-negative when both
		/// values lie in 1 to 12. For example, houseSign 3 and positionSign 1 give 10, which yields
		/// 0, while positionSign 5 gives 2, which yields 2.
		/// </summary>
		private int GetRelation(int planet){
			int relation=0;
			int houseSign;
			int positionSign;
			int ascSign=HouseCodes[0];
			houseSign=Convert.ToInt32(WrapAngle(HouseCodes[planet]-ascSign,12)+1);
			positionSign=Convert.ToInt32(WrapAngle(PlanetPositions[planet]-ascSign,12)+1);
			if((positionSign - houseSign + 12) % 12 > 6){
				relation = 0;
			}else if((positionSign - houseSign + 12) % 12 == 0){
				relation = 1;
			}else{
				relation = 2;
			}
			return relation;
		}
		/// <summary>
		/// Shifts a table coordinate by origin and minX, then scales it by the style ratio and the
		/// control's scale. Convert.ToInt32 rounds to the nearest integer. For example, value 100,
		/// originX 10, ratioX 2 and scaleX 1 give 220.
		/// </summary>
		public int ToScreenX(int value){
			return Convert.ToInt32((value-minX+originX)*ratioX*scaleX);
		}
		public int ToScreenY(int value){
			return Convert.ToInt32((value-minY+originY)*ratioY*heightScale);
		}
		/// <summary>
		/// With KpMode 0, modes below 99 update horary data, 99 applies the transit chart and 100
		/// and above rotate. Otherwise only 99 and 100 and above act. RenderChart calls it only
		/// with ChartMode forced to 0.
		/// </summary>
		private void RenderByMode(){
			if(KpMode==0){
				if(ChartMode < 99){
					UpdateHoraryData();
				}else if(ChartMode >= 100){
					RotateChart();
				}else if(ChartMode==99){
					ApplyTransitChart();
				}
			}else{
				if(ChartMode >= 100){
					RotateChart();
				}else if(ChartMode==99){
					ApplyTransitChart();
				}
			}
		}
		/// <summary>
		/// KpMode 1 reinitializes resources before the label arrays are taken from them.
		/// houseLabelList gets one degree-minutes string per planet degree, reduced to within 30
		/// degrees. A background selects the print colour set and no background the display set.
		/// </summary>
		private void LoadData(){
			int i;
			if(KpMode==1){
				InitializeResources();
			}
			aspectNames=PlanetNames;
			BaseLabels=PlanetNamesAlt;
			SignLabels=HouseNumberLabels;
			altNames=UpagrahaNames;
			houseLabelList=new string[13];
			for(i=0;i < GlobalFunction.ActiveSet.PlanetDegree.Length;i++){
				Formatter.FormatDegreesMinutes(WrapAngle(GlobalFunction.ActiveSet.PlanetDegree[i],30),out houseLabelList[i]);
			}
			if(HasBackground){
				colorScheme=AppState.ChartFontSetPrint;
			}else{
				colorScheme=AppState.ChartFontSetDisplay;
			}
		}
	}
}
