/// <summary>
///   A strongly-typed resource class, for looking up localized strings, etc.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class LanguageResources {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal LanguageResources() {
    }

    internal static global::System.Resources.ResourceManager GetResourceManager() {
        if (object.ReferenceEquals(resourceMan, null)) {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObraDex.Language", typeof(LanguageResources).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }
    
    internal static global::System.Globalization.CultureInfo GetResourceCulture() {
        return resourceCulture;
    }
    
    /// <summary>
    ///   Overrides the current thread's CurrentUICulture property for all
    ///   resource lookups using this strongly typed resource class.
    /// </summary>
    internal static void SetResourceCulture(global::System.Globalization.CultureInfo value) {
        resourceCulture = value;
    }
    
    internal static string GetAdd() {
        return GetResourceManager().GetString("Add", resourceCulture);
    }
    
    internal static string GetAdMenu() {
        return GetResourceManager().GetString("ADMenu", resourceCulture);
    }
    
    internal static string GetAdvancedOptNm() {
        return GetResourceManager().GetString("AdvancedOptNm", resourceCulture);
    }
    
    internal static string GetArdhOpt1() {
        return GetResourceManager().GetString("ArdhOpt1", resourceCulture);
    }
    
    internal static string GetArdraLeftHead() {
        return GetResourceManager().GetString("ArdraLeftHead", resourceCulture);
    }
    
    internal static string GetAscOptNm() {
        return GetResourceManager().GetString("AscOptNm", resourceCulture);
    }
    
    internal static string GetAscReportOptNm() {
        return GetResourceManager().GetString("AscReportOptNm", resourceCulture);
    }
    
    internal static string GetAshtakootBhakoot() {
        return GetResourceManager().GetString("AshtakootBhakoot", resourceCulture);
    }
    
    internal static string GetAshtakootGanaDosh() {
        return GetResourceManager().GetString("AshtakootGanaDosh", resourceCulture);
    }
    
    internal static string GetAshtakootNadiDosh() {
        return GetResourceManager().GetString("AshtakootNadiDosh", resourceCulture);
    }
    
    internal static string GetAshtakootNadiSeverityEffectiveness() {
        return GetResourceManager().GetString("AshtakootNadiSeverityEffectiveness", resourceCulture);
    }
    
    internal static string GetAshtakootNadiSeverityEffectivenessF() {
        return GetResourceManager().GetString("AshtakootNadiSeverityEffectivenessF", resourceCulture);
    }
    
    internal static string GetAshtakootNadiSeverityEffectivenessM() {
        return GetResourceManager().GetString("AshtakootNadiSeverityEffectivenessM", resourceCulture);
    }
    
    internal static string GetAshtakootNakshatraDosh() {
        return GetResourceManager().GetString("AshtakootNakshatraDosh", resourceCulture);
    }
    
    internal static string GetAshtakootOptNm() {
        return GetResourceManager().GetString("AshtakootOptNm", resourceCulture);
    }
    
    internal static string GetAshtakTablesOptNm() {
        return GetResourceManager().GetString("AshtakTablesOptNm", resourceCulture);
    }
    
    internal static string GetAshtakvargaOptNm() {
        return GetResourceManager().GetString("AshtakvargaOptNm", resourceCulture);
    }
    
    internal static string GetAstakootTablesOptNm() {
        return GetResourceManager().GetString("AstakootTablesOptNm", resourceCulture);
    }
    
    internal static string GetAstroAdhikNm() {
        return GetResourceManager().GetString("AstroAdhikNm", resourceCulture);
    }
    
    internal static string GetAstroAlphabetNm() {
        return GetResourceManager().GetString("AstroAlphabetNm", resourceCulture);
    }
    
    internal static string GetAstroAlphabetNmF() {
        return GetResourceManager().GetString("AstroAlphabetNmF", resourceCulture);
    }
    
    internal static string GetAstroAlphabetNmM() {
        return GetResourceManager().GetString("AstroAlphabetNmM", resourceCulture);
    }
    
    internal static string GetAstroArudhaNm() {
        return GetResourceManager().GetString("AstroArudhaNm", resourceCulture);
    }
    
    internal static string GetAstroArudhaNm2() {
        return GetResourceManager().GetString("AstroArudhaNm2", resourceCulture);
    }
    
    internal static string GetAstroAshtakootResultNm() {
        return GetResourceManager().GetString("AstroAshtakootResultNm", resourceCulture);
    }
    
    internal static string GetAstroAshtottariOption() {
        return GetResourceManager().GetString("AstroAshtottariOption", resourceCulture);
    }
    
    internal static string GetAstroAspectNm() {
        return GetResourceManager().GetString("AstroAspectNm", resourceCulture);
    }
    
    internal static string GetAstroAstCerealsNm() {
        return GetResourceManager().GetString("AstroAstCerealsNm", resourceCulture);
    }
    
    internal static string GetAstroAstFavColorNm() {
        return GetResourceManager().GetString("AstroAstFavColorNm", resourceCulture);
    }
    
    internal static string GetAstroAstFavDirectionNm() {
        return GetResourceManager().GetString("AstroAstFavDirectionNm", resourceCulture);
    }
    
    internal static string GetAstroAstFavMetalNm() {
        return GetResourceManager().GetString("AstroAstFavMetalNm", resourceCulture);
    }
    
    internal static string GetAstroAstFavStoneNm() {
        return GetResourceManager().GetString("AstroAstFavStoneNm", resourceCulture);
    }
    
    internal static string GetAstroAstFavTimeNm() {
        return GetResourceManager().GetString("AstroAstFavTimeNm", resourceCulture);
    }
    
    internal static string GetAstroAstGodNm() {
        return GetResourceManager().GetString("AstroAstGodNm", resourceCulture);
    }
    
    internal static string GetAstroAstItemNm() {
        return GetResourceManager().GetString("AstroAstItemNm", resourceCulture);
    }
    
    internal static string GetAstroAstLiquidsNm() {
        return GetResourceManager().GetString("AstroAstLiquidsNm", resourceCulture);
    }
    
    internal static string GetAstroAstOtherStoneNm() {
        return GetResourceManager().GetString("AstroAstOtherStoneNm", resourceCulture);
    }
    
    internal static string GetAstroAstRatnaAreaNm() {
        return GetResourceManager().GetString("AstroAstRatnaAreaNm", resourceCulture);
    }
    
    internal static string GetAstroAstRatnaBadAreaNm() {
        return GetResourceManager().GetString("AstroAstRatnaBadAreaNm", resourceCulture);
    }
    
    internal static string GetAstroAvakhadaOptNm() {
        return GetResourceManager().GetString("AstroAvakhadaOptNm", resourceCulture);
    }
    
    internal static string GetAstroAyanamsaNm() {
        return GetResourceManager().GetString("AstroAyanamsaNm", resourceCulture);
    }
    
    internal static string GetAstroAyanNm() {
        return GetResourceManager().GetString("AstroAyanNm", resourceCulture);
    }
    
    internal static string GetAstroAyanNm3() {
        return GetResourceManager().GetString("AstroAyanNm3", resourceCulture);
    }
    
    internal static string GetAstroBaladiNm() {
        return GetResourceManager().GetString("AstroBaladiNm", resourceCulture);
    }
    
    internal static string GetAstroCalculationModeNm() {
        return GetResourceManager().GetString("AstroCalculationModeNm", resourceCulture);
    }
    
    internal static string GetAstroCalendarTypeNm() {
        return GetResourceManager().GetString("AstroCalendarTypeNm", resourceCulture);
    }
    
    internal static string GetAstroCharKarakaNm() {
        return GetResourceManager().GetString("AstroCharKarakaNm", resourceCulture);
    }
    
    internal static string GetAstroChartStyleNm() {
        return GetResourceManager().GetString("AstroChartStyleNm", resourceCulture);
    }
    
    internal static string GetAstroChartTypeNm() {
        return GetResourceManager().GetString("AstroChartTypeNm", resourceCulture);
    }
    
    internal static string GetAstroChaughariaNm() {
        return GetResourceManager().GetString("AstroChaughariaNm", resourceCulture);
    }
    
    internal static string GetAstroCombustNm() {
        return GetResourceManager().GetString("AstroCombustNm", resourceCulture);
    }
    
    internal static string GetAstroCombustOption() {
        return GetResourceManager().GetString("AstroCombustOption", resourceCulture);
    }
    
    internal static string GetAstroDate() {
        return GetResourceManager().GetString("AstroDate", resourceCulture);
    }
    
    internal static string GetAstroDayNm() {
        return GetResourceManager().GetString("AstroDayNm", resourceCulture);
    }
    
    internal static string GetAstroDayNm3() {
        return GetResourceManager().GetString("AstroDayNm3", resourceCulture);
    }
    
    internal static string GetAstroDeeptadiNm() {
        return GetResourceManager().GetString("AstroDeeptadiNm", resourceCulture);
    }
    
    internal static string GetAstroDirectionNm() {
        return GetResourceManager().GetString("AstroDirectionNm", resourceCulture);
    }
    
    internal static string GetAstroDisplay() {
        return GetResourceManager().GetString("AstroDisplay", resourceCulture);
    }
    
    internal static string GetAstroGanNm() {
        return GetResourceManager().GetString("AstroGanNm", resourceCulture);
    }
    
    internal static string GetAstroGolaNm() {
        return GetResourceManager().GetString("AstroGolaNm", resourceCulture);
    }
    
    internal static string GetAstrographOptNm() {
        return GetResourceManager().GetString("AstrographOptNm", resourceCulture);
    }
    
    internal static string GetAstroHansakNm() {
        return GetResourceManager().GetString("AstroHansakNm", resourceCulture);
    }
    
    internal static string GetAstroHourNm() {
        return GetResourceManager().GetString("AstroHourNm", resourceCulture);
    }
    
    internal static string GetAstroHouseNm() {
        return GetResourceManager().GetString("AstroHouseNm", resourceCulture);
    }
    
    internal static string GetAstroItemToDonateNm() {
        return GetResourceManager().GetString("AstroItemToDonateNm", resourceCulture);
    }
    
    internal static string GetAstroKaranNm() {
        return GetResourceManager().GetString("AstroKaranNm", resourceCulture);
    }
    
    internal static string GetAstroKaranNm3() {
        return GetResourceManager().GetString("AstroKaranNm3", resourceCulture);
    }
    
    internal static string GetAstrologerMasterStr() {
        return GetResourceManager().GetString("AstrologerMasterStr", resourceCulture);
    }
    
    internal static string GetAstrologyOptNm() {
        return GetResourceManager().GetString("AstrologyOptNm", resourceCulture);
    }
    
    internal static string GetAstroMahNm() {
        return GetResourceManager().GetString("AstroMahNm", resourceCulture);
    }
    
    internal static string GetAstroMatchingStyleNm() {
        return GetResourceManager().GetString("AstroMatchingStyleNm", resourceCulture);
    }
    
    internal static string GetAstroMiscStr() {
        return GetResourceManager().GetString("AstroMiscStr", resourceCulture);
    }
    
    internal static string GetAstroMonthNm1() {
        return GetResourceManager().GetString("AstroMonthNm1", resourceCulture);
    }
    
    internal static string GetAstroMonthNm3() {
        return GetResourceManager().GetString("AstroMonthNm3", resourceCulture);
    }
    
    internal static string GetAstroMunthaNm() {
        return GetResourceManager().GetString("AstroMunthaNm", resourceCulture);
    }
    
    internal static string GetAstroNadiNm() {
        return GetResourceManager().GetString("AstroNadiNm", resourceCulture);
    }
    
    internal static string GetAstroNakshatraNm() {
        return GetResourceManager().GetString("AstroNakshatraNm", resourceCulture);
    }
    
    internal static string GetAstroNakshatraNm28() {
        return GetResourceManager().GetString("AstroNakshatraNm28", resourceCulture);
    }
    
    internal static string GetAstroNakshatraNm3() {
        return GetResourceManager().GetString("AstroNakshatraNm3", resourceCulture);
    }
    
    internal static string GetAstroNekMandaNm() {
        return GetResourceManager().GetString("AstroNekMandaNm", resourceCulture);
    }
    
    internal static string GetAstronomyOptNm() {
        return GetResourceManager().GetString("AstronomyOptNm", resourceCulture);
    }
    
    internal static string GetAstroNumFavColorNm() {
        return GetResourceManager().GetString("AstroNumFavColorNm", resourceCulture);
    }
    
    internal static string GetAstroNumFavMetalNm() {
        return GetResourceManager().GetString("AstroNumFavMetalNm", resourceCulture);
    }
    
    internal static string GetAstroNumFavStoneNm() {
        return GetResourceManager().GetString("AstroNumFavStoneNm", resourceCulture);
    }
    
    internal static string GetAstroNumGodNm() {
        return GetResourceManager().GetString("AstroNumGodNm", resourceCulture);
    }
    
    internal static string GetAstroNumOtherFavStoneNm() {
        return GetResourceManager().GetString("AstroNumOtherFavStoneNm", resourceCulture);
    }
    
    internal static string GetAstroNumPlanetNm() {
        return GetResourceManager().GetString("AstroNumPlanetNm", resourceCulture);
    }
    
    internal static string GetAstroOptConstantStr() {
        return GetResourceManager().GetString("AstroOptConstantStr", resourceCulture);
    }
    
    internal static string GetAstroOptStringsNm() {
        return GetResourceManager().GetString("AstroOptStringsNm", resourceCulture);
    }
    
    internal static string GetAstroPakshaNm() {
        return GetResourceManager().GetString("AstroPakshaNm", resourceCulture);
    }
    
    internal static string GetAstroPakshaNm3() {
        return GetResourceManager().GetString("AstroPakshaNm3", resourceCulture);
    }
    
    internal static string GetAstroPayaNm() {
        return GetResourceManager().GetString("AstroPayaNm", resourceCulture);
    }
    
    internal static string GetAstroPlacementNm() {
        return GetResourceManager().GetString("AstroPlacementNm", resourceCulture);
    }
    
    internal static string GetAstroPlacementNm2() {
        return GetResourceManager().GetString("AstroPlacementNm2", resourceCulture);
    }
    
    internal static string GetAstroPlacementNm3() {
        return GetResourceManager().GetString("AstroPlacementNm3", resourceCulture);
    }
    
    internal static string GetAstroPlanetNm() {
        return GetResourceManager().GetString("AstroPlanetNm", resourceCulture);
    }
    
    internal static string GetAstroPlanetNm2() {
        return GetResourceManager().GetString("AstroPlanetNm2", resourceCulture);
    }
    
    internal static string GetAstroPlanetNm3() {
        return GetResourceManager().GetString("AstroPlanetNm3", resourceCulture);
    }
    
    internal static string GetAstroPlanetNm3Krutidev() {
        return GetResourceManager().GetString("AstroPlanetNm3Krutidev", resourceCulture);
    }
    
    internal static string GetAstroPlanetNm3LeoGuj1() {
        return GetResourceManager().GetString("AstroPlanetNm3LeoGuj1", resourceCulture);
    }
    
    internal static string GetAstroPlanetPanchang() {
        return GetResourceManager().GetString("AstroPlanetPanchang", resourceCulture);
    }
    
    internal static string GetAstroPredictionOptNm() {
        return GetResourceManager().GetString("AstroPredictionOptNm", resourceCulture);
    }
    
    internal static string GetAstroRahuNm() {
        return GetResourceManager().GetString("AstroRahuNm", resourceCulture);
    }
    
    internal static string GetAstroRange() {
        return GetResourceManager().GetString("AstroRange", resourceCulture);
    }
    
    internal static string GetAstroRasiNm() {
        return GetResourceManager().GetString("AstroRasiNm", resourceCulture);
    }
    
    internal static string GetAstroRasiNm2() {
        return GetResourceManager().GetString("AstroRasiNm2", resourceCulture);
    }
    
    internal static string GetAstroRasiNm3() {
        return GetResourceManager().GetString("AstroRasiNm3", resourceCulture);
    }
    
    internal static string GetAstroReasonNm() {
        return GetResourceManager().GetString("AstroReasonNm", resourceCulture);
    }
    
    internal static string GetAstroRemFingerNm() {
        return GetResourceManager().GetString("AstroRemFingerNm", resourceCulture);
    }
    
    internal static string GetAstroRemMetalNm() {
        return GetResourceManager().GetString("AstroRemMetalNm", resourceCulture);
    }
    
    internal static string GetAstroRemTimeNm() {
        return GetResourceManager().GetString("AstroRemTimeNm", resourceCulture);
    }
    
    internal static string GetAstroRetroNm() {
        return GetResourceManager().GetString("AstroRetroNm", resourceCulture);
    }
    
    internal static string GetAstroSadesatiAreaNm() {
        return GetResourceManager().GetString("AstroSadesatiAreaNm", resourceCulture);
    }
    
    internal static string GetAstroSadesatiResultNm() {
        return GetResourceManager().GetString("AstroSadesatiResultNm", resourceCulture);
    }
    
    internal static string GetAstroSahamNm() {
        return GetResourceManager().GetString("AstroSahamNm", resourceCulture);
    }
    
    internal static string GetAstroSayanadiNm() {
        return GetResourceManager().GetString("AstroSayanadiNm", resourceCulture);
    }
    
    internal static string GetAstroSeasonNm() {
        return GetResourceManager().GetString("AstroSeasonNm", resourceCulture);
    }
    
    internal static string GetAstroSeverityNm() {
        return GetResourceManager().GetString("AstroSeverityNm", resourceCulture);
    }
    
    internal static string GetAstroSexNm() {
        return GetResourceManager().GetString("AstroSexNm", resourceCulture);
    }
    
    internal static string GetAstroShortSexNm() {
        return GetResourceManager().GetString("AstroShortSexNm", resourceCulture);
    }
    
    internal static string GetAstroStartPauseNm() {
        return GetResourceManager().GetString("AstroStartPauseNm", resourceCulture);
    }
    
    internal static string GetAstroSthirKarakaNm() {
        return GetResourceManager().GetString("AstroSthirKarakaNm", resourceCulture);
    }
    
    internal static string GetAstroSunriseModeNm() {
        return GetResourceManager().GetString("AstroSunriseModeNm", resourceCulture);
    }
    
    internal static string GetAstroTaraNm1() {
        return GetResourceManager().GetString("AstroTaraNm1", resourceCulture);
    }
    
    internal static string GetAstroTimeCorNm() {
        return GetResourceManager().GetString("AstroTimeCorNm", resourceCulture);
    }
    
    internal static string GetAstroTransitDirectionNm() {
        return GetResourceManager().GetString("AstroTransitDirectionNm", resourceCulture);
    }
    
    internal static string GetAstroTransitHouseOptNm() {
        return GetResourceManager().GetString("AstroTransitHouseOptNm", resourceCulture);
    }
    
    internal static string GetAstroTransitOptNm() {
        return GetResourceManager().GetString("AstroTransitOptNm", resourceCulture);
    }
    
    internal static string GetAstroTransitOptSubNm() {
        return GetResourceManager().GetString("AstroTransitOptSubNm", resourceCulture);
    }
    
    internal static string GetAstroTransitSpeedNm() {
        return GetResourceManager().GetString("AstroTransitSpeedNm", resourceCulture);
    }
    
    internal static string GetAstroTransitTypeNm() {
        return GetResourceManager().GetString("AstroTransitTypeNm", resourceCulture);
    }
    
    internal static string GetAstroType() {
        return GetResourceManager().GetString("AstroType", resourceCulture);
    }
    
    internal static string GetAstroUNPVisibleNm() {
        return GetResourceManager().GetString("AstroUNPVisibleNm", resourceCulture);
    }
    
    internal static string GetAstroUpagrahaNm() {
        return GetResourceManager().GetString("AstroUpagrahaNm", resourceCulture);
    }
    
    internal static string GetAstroUpagrahaNm2() {
        return GetResourceManager().GetString("AstroUpagrahaNm2", resourceCulture);
    }
    
    internal static string GetAstroVaranNm() {
        return GetResourceManager().GetString("AstroVaranNm", resourceCulture);
    }
    
    internal static string GetAstroVargaBhedDasaNm() {
        return GetResourceManager().GetString("AstroVargaBhedDasaNm", resourceCulture);
    }
    
    internal static string GetAstroVargaBhedShadNm() {
        return GetResourceManager().GetString("AstroVargaBhedShadNm", resourceCulture);
    }
    
    internal static string GetAstroVargaBhedShodaNm() {
        return GetResourceManager().GetString("AstroVargaBhedShodaNm", resourceCulture);
    }
    
    internal static string GetAstroVargaNm() {
        return GetResourceManager().GetString("AstroVargaNm", resourceCulture);
    }
    
    internal static string GetAstroVargaRelationshipNm() {
        return GetResourceManager().GetString("AstroVargaRelationshipNm", resourceCulture);
    }
    
    internal static string GetAstroVarshPhalMethodNm() {
        return GetResourceManager().GetString("AstroVarshPhalMethodNm", resourceCulture);
    }
    
    internal static string GetAstroVashyaNm() {
        return GetResourceManager().GetString("AstroVashyaNm", resourceCulture);
    }
    
    internal static string GetAstroVPLagnaAspectNm() {
        return GetResourceManager().GetString("AstroVPLagnaAspectNm", resourceCulture);
    }
    
    internal static string GetAstroVPNetPositionNm() {
        return GetResourceManager().GetString("AstroVPNetPositionNm", resourceCulture);
    }
    
    internal static string GetAstroVPPositionNm() {
        return GetResourceManager().GetString("AstroVPPositionNm", resourceCulture);
    }
    
    internal static string GetAstroVPYogaNm() {
        return GetResourceManager().GetString("AstroVPYogaNm", resourceCulture);
    }
    
    internal static string GetAstroYesNoNm() {
        return GetResourceManager().GetString("AstroYesNoNm", resourceCulture);
    }
    
    internal static string GetAstroYogaNm() {
        return GetResourceManager().GetString("AstroYogaNm", resourceCulture);
    }
    
    internal static string GetAstroYogaNm3() {
        return GetResourceManager().GetString("AstroYogaNm3", resourceCulture);
    }
    
    internal static string GetAstroYoginiNm() {
        return GetResourceManager().GetString("AstroYoginiNm", resourceCulture);
    }
    
    internal static string GetAstroYoginiNm1() {
        return GetResourceManager().GetString("AstroYoginiNm1", resourceCulture);
    }
    
    internal static string GetAstroYoniNm() {
        return GetResourceManager().GetString("AstroYoniNm", resourceCulture);
    }
    
    internal static string GetAstroYunjaNm() {
        return GetResourceManager().GetString("AstroYunjaNm", resourceCulture);
    }
    
    internal static string GetAvakhadaTablesOptNm() {
        return GetResourceManager().GetString("AvakhadaTablesOptNm", resourceCulture);
    }
    
    internal static string GetAvasthaTablesOptNm() {
        return GetResourceManager().GetString("AvasthaTablesOptNm", resourceCulture);
    }
    
    internal static string GetAyanMasterStr() {
        return GetResourceManager().GetString("AyanMasterStr", resourceCulture);
    }
    
    internal static string GetBackStr() {
        return GetResourceManager().GetString("BackStr", resourceCulture);
    }
    
    internal static string GetBirthInputStr() {
        return GetResourceManager().GetString("BirthInputStr", resourceCulture);
    }
    
    internal static string GetCalc() {
        return GetResourceManager().GetString("Calc", resourceCulture);
    }
    
    internal static string GetCalculationStr() {
        return GetResourceManager().GetString("CalculationStr", resourceCulture);
    }
    
    internal static string GetCancel() {
        return GetResourceManager().GetString("Cancel", resourceCulture);
    }
    
    internal static string GetCaseStudyStr() {
        return GetResourceManager().GetString("CaseStudyStr", resourceCulture);
    }
    
    internal static string GetChartDegree() {
        return GetResourceManager().GetString("ChartDegree", resourceCulture);
    }
    
    internal static string GetChartLabels() {
        return GetResourceManager().GetString("ChartLabels", resourceCulture);
    }
    
    internal static string GetChartMasterStr() {
        return GetResourceManager().GetString("ChartMasterStr", resourceCulture);
    }
    
    internal static string GetCity() {
        return GetResourceManager().GetString("City", resourceCulture);
    }
    
    internal static string GetClose() {
        return GetResourceManager().GetString("Close", resourceCulture);
    }
    
    internal static string GetCloudNm() {
        return GetResourceManager().GetString("CloudNm", resourceCulture);
    }
    
    internal static string GetCMHeadLabel() {
        return GetResourceManager().GetString("CMHeadLabel", resourceCulture);
    }
    
    internal static string GetCMItem() {
        return GetResourceManager().GetString("CMItem", resourceCulture);
    }
    
    internal static string GetCMItemColor() {
        return GetResourceManager().GetString("CMItemColor", resourceCulture);
    }
    
    internal static string GetCMNewColor() {
        return GetResourceManager().GetString("CMNewColor", resourceCulture);
    }
    
    internal static string GetCMTheme() {
        return GetResourceManager().GetString("CMTheme", resourceCulture);
    }
    
    internal static string GetColon() {
        return GetResourceManager().GetString("Colon", resourceCulture);
    }
    
    internal static string GetColorMasterLabels() {
        return GetResourceManager().GetString("ColorMasterLabels", resourceCulture);
    }
    
    internal static string GetComma() {
        return GetResourceManager().GetString("Comma", resourceCulture);
    }
    
    internal static string GetControlStr() {
        return GetResourceManager().GetString("ControlStr", resourceCulture);
    }
    
    internal static string GetCouncilNm() {
        return GetResourceManager().GetString("CouncilNm", resourceCulture);
    }
    
    internal static string GetCountry() {
        return GetResourceManager().GetString("Country", resourceCulture);
    }
    
    internal static string GetCPInvert() {
        return GetResourceManager().GetString("CPInvert", resourceCulture);
    }
    
    internal static string GetCPTitle() {
        return GetResourceManager().GetString("CPTitle", resourceCulture);
    }
    
    internal static string GetDasaLordNewObtsub() {
        return GetResourceManager().GetString("DasaLordNewObtsub", resourceCulture);
    }
    
    internal static string GetDasaLordNewObtsubsub() {
        return GetResourceManager().GetString("DasaLordNewObtsubsub", resourceCulture);
    }
    
    internal static string GetDasaOptNm() {
        return GetResourceManager().GetString("DasaOptNm", resourceCulture);
    }
    
    internal static string GetDate() {
        return GetResourceManager().GetString("Date", resourceCulture);
    }
    
    internal static string GetDate1() {
        return GetResourceManager().GetString("Date1", resourceCulture);
    }
    
    internal static string GetDateNm() {
        return GetResourceManager().GetString("DateNm", resourceCulture);
    }
    
    internal static string GetDateNm1() {
        return GetResourceManager().GetString("DateNm1", resourceCulture);
    }
    
    internal static string GetDay1() {
        return GetResourceManager().GetString("Day1", resourceCulture);
    }
    
    internal static string GetDayNm2() {
        return GetResourceManager().GetString("DayNm2", resourceCulture);
    }
    
    internal static string GetDBChartLabelNm() {
        return GetResourceManager().GetString("DBChartLabelNm", resourceCulture);
    }
    
    internal static string GetDBGrahaRasi() {
        return GetResourceManager().GetString("DBGrahaRasi", resourceCulture);
    }
    
    internal static string GetDBHorary1() {
        return GetResourceManager().GetString("DBHorary1", resourceCulture);
    }
    
    internal static string GetDBHorary2() {
        return GetResourceManager().GetString("DBHorary2", resourceCulture);
    }
    
    internal static string GetDBHouseAsPer() {
        return GetResourceManager().GetString("DBHouseAsPer", resourceCulture);
    }
    
    internal static string GetDBKaalSarpYogaNm() {
        return GetResourceManager().GetString("DBKaalSarpYogaNm", resourceCulture);
    }
    
    internal static string GetDBKeralaMahNm() {
        return GetResourceManager().GetString("DBKeralaMahNm", resourceCulture);
    }
    
    internal static string GetDBMahNm3() {
        return GetResourceManager().GetString("DBMahNm3", resourceCulture);
    }
    
    internal static string GetDBMastersNm() {
        return GetResourceManager().GetString("DBMastersNm", resourceCulture);
    }
    
    internal static string GetDBMiscStrNm() {
        return GetResourceManager().GetString("DBMiscStrNm", resourceCulture);
    }
    
    internal static string GetDBMonthNm() {
        return GetResourceManager().GetString("DBMonthNm", resourceCulture);
    }
    
    internal static string GetDBPackageTypeNm() {
        return GetResourceManager().GetString("DBPackageTypeNm", resourceCulture);
    }
    
    internal static string GetDBPackageTypeNm3() {
        return GetResourceManager().GetString("DBPackageTypeNm3", resourceCulture);
    }
    
    internal static string GetDBPlanetMantraNm() {
        return GetResourceManager().GetString("DBPlanetMantraNm", resourceCulture);
    }
    
    internal static string GetDBPlanetMantraSmallNm() {
        return GetResourceManager().GetString("DBPlanetMantraSmallNm", resourceCulture);
    }
    
    internal static string GetDBPlanetOrder() {
        return GetResourceManager().GetString("DBPlanetOrder", resourceCulture);
    }
    
    internal static string GetDBRasiOrder() {
        return GetResourceManager().GetString("DBRasiOrder", resourceCulture);
    }
    
    internal static string GetDBTamilMahNm() {
        return GetResourceManager().GetString("DBTamilMahNm", resourceCulture);
    }
    
    internal static string GetDBYogaStr() {
        return GetResourceManager().GetString("DBYogaStr", resourceCulture);
    }
    
    internal static string GetDBYogaStrKrutidev() {
        return GetResourceManager().GetString("DBYogaStrKrutidev", resourceCulture);
    }
    
    internal static string GetDelete() {
        return GetResourceManager().GetString("Delete", resourceCulture);
    }
    
    internal static string GetDirectionLabels() {
        return GetResourceManager().GetString("DirectionLabels", resourceCulture);
    }
    
    internal static string GetDirectionLabelsFullNm() {
        return GetResourceManager().GetString("DirectionLabelsFullNm", resourceCulture);
    }
    
    internal static string GetDistrict() {
        return GetResourceManager().GetString("District", resourceCulture);
    }
    
    internal static string GetDot() {
        return GetResourceManager().GetString("Dot", resourceCulture);
    }
    
    internal static string GetEmailStr() {
        return GetResourceManager().GetString("EmailStr", resourceCulture);
    }
    
    internal static string GetEnding() {
        return GetResourceManager().GetString("Ending", resourceCulture);
    }
    
    internal static string GetEphemerisOptNm() {
        return GetResourceManager().GetString("EphemerisOptNm", resourceCulture);
    }
    
    internal static string GetEventStr() {
        return GetResourceManager().GetString("EventStr", resourceCulture);
    }
    
    internal static string GetExit() {
        return GetResourceManager().GetString("Exit", resourceCulture);
    }
    
    internal static string GetFestivalOptNm() {
        return GetResourceManager().GetString("FestivalOptNm", resourceCulture);
    }
    
    internal static string GetFinalResult1() {
        return GetResourceManager().GetString("FinalResult1", resourceCulture);
    }
    
    internal static string GetFinalResult2() {
        return GetResourceManager().GetString("FinalResult2", resourceCulture);
    }
    
    internal static string GetFinalResult3() {
        return GetResourceManager().GetString("FinalResult3", resourceCulture);
    }
    
    internal static string GetFinalResult4() {
        return GetResourceManager().GetString("FinalResult4", resourceCulture);
    }
    
    internal static string GetFMBtnApply() {
        return GetResourceManager().GetString("FMBtnApply", resourceCulture);
    }
    
    internal static string GetFMBtnFont() {
        return GetResourceManager().GetString("FMBtnFont", resourceCulture);
    }
    
    internal static string GetFMBtnSample() {
        return GetResourceManager().GetString("FMBtnSample", resourceCulture);
    }
    
    internal static string GetFMHeadLabel() {
        return GetResourceManager().GetString("FMHeadLabel", resourceCulture);
    }
    
    internal static string GetFMItem() {
        return GetResourceManager().GetString("FMItem", resourceCulture);
    }
    
    internal static string GetFMLang() {
        return GetResourceManager().GetString("FMLang", resourceCulture);
    }
    
    internal static string GetFMLblCurr() {
        return GetResourceManager().GetString("FMLblCurr", resourceCulture);
    }
    
    internal static string GetFMLblSize() {
        return GetResourceManager().GetString("FMLblSize", resourceCulture);
    }
    
    internal static string GetFMLblStyle() {
        return GetResourceManager().GetString("FMLblStyle", resourceCulture);
    }
    
    internal static string GetFMScheme() {
        return GetResourceManager().GetString("FMScheme", resourceCulture);
    }
    
    internal static string GetFMSelFont() {
        return GetResourceManager().GetString("FMSelFont", resourceCulture);
    }
    
    internal static string GetFontMapper() {
        return GetResourceManager().GetString("FontMapper", resourceCulture);
    }
    
    internal static string GetForceOptNm() {
        return GetResourceManager().GetString("ForceOptNm", resourceCulture);
    }
    
    internal static string GetFrmPhotoLabel() {
        return GetResourceManager().GetString("frmPhotoLabel", resourceCulture);
    }
    
    internal static string GetGandmoolBirthRemark() {
        return GetResourceManager().GetString("GandmoolBirthRemark", resourceCulture);
    }
    
    internal static string GetGandmoolLongAshlesha() {
        return GetResourceManager().GetString("GandmoolLongAshlesha", resourceCulture);
    }
    
    internal static string GetGandmoolLongAshwani() {
        return GetResourceManager().GetString("GandmoolLongAshwani", resourceCulture);
    }
    
    internal static string GetGandmoolLongJyeshtha() {
        return GetResourceManager().GetString("GandmoolLongJyeshtha", resourceCulture);
    }
    
    internal static string GetGandmoolLongMgha() {
        return GetResourceManager().GetString("GandmoolLongMgha", resourceCulture);
    }
    
    internal static string GetGandmoolLongMool() {
        return GetResourceManager().GetString("GandmoolLongMool", resourceCulture);
    }
    
    internal static string GetGandmoolLongNote() {
        return GetResourceManager().GetString("GandmoolLongNote", resourceCulture);
    }
    
    internal static string GetGandmoolLongRavti() {
        return GetResourceManager().GetString("GandmoolLongRavti", resourceCulture);
    }
    
    internal static string GetGaneshMasterStr() {
        return GetResourceManager().GetString("GaneshMasterStr", resourceCulture);
    }
    
    internal static string GetGemsOptNm() {
        return GetResourceManager().GetString("GemsOptNm", resourceCulture);
    }
    
    internal static string GetGhatakTablesNm() {
        return GetResourceManager().GetString("GhatakTablesNm", resourceCulture);
    }
    
    internal static string GetGhatiStrings() {
        return GetResourceManager().GetString("GhatiStrings", resourceCulture);
    }
    
    internal static string GetGlobalDesignStr() {
        return GetResourceManager().GetString("GlobalDesignStr", resourceCulture);
    }
    
    internal static string GetGlobalHeaders() {
        return GetResourceManager().GetString("GlobalHeaders", resourceCulture);
    }
    
    internal static string GetGlobalHomeStr() {
        return GetResourceManager().GetString("GlobalHomeStr", resourceCulture);
    }
    
    internal static string GetGlobalMasterStr() {
        return GetResourceManager().GetString("GlobalMasterStr", resourceCulture);
    }
    
    internal static string GetGlobalOptionStr() {
        return GetResourceManager().GetString("GlobalOptionStr", resourceCulture);
    }
    
    internal static string GetGlobalPrintingStr() {
        return GetResourceManager().GetString("GlobalPrintingStr", resourceCulture);
    }
    
    internal static string GetGragorian() {
        return GetResourceManager().GetString("Gragorian", resourceCulture);
    }
    
    internal static string GetHoraryChartsOptNm() {
        return GetResourceManager().GetString("HoraryChartsOptNm", resourceCulture);
    }
    
    internal static string GetHoraryControlsStrings() {
        return GetResourceManager().GetString("HoraryControlsStrings", resourceCulture);
    }
    
    internal static string GetHoraryDasaOptNm() {
        return GetResourceManager().GetString("HoraryDasaOptNm", resourceCulture);
    }
    
    internal static string GetHoraryHPStr() {
        return GetResourceManager().GetString("HoraryHPStr", resourceCulture);
    }
    
    internal static string GetHoraryOptNm() {
        return GetResourceManager().GetString("HoraryOptNm", resourceCulture);
    }
    
    internal static string GetHoraryResultOptNm() {
        return GetResourceManager().GetString("HoraryResultOptNm", resourceCulture);
    }
    
    internal static string GetHouseReadingOptNm() {
        return GetResourceManager().GetString("HouseReadingOptNm", resourceCulture);
    }
    
    internal static string GetHowToWearStoneOptNm() {
        return GetResourceManager().GetString("HowToWearStoneOptNm", resourceCulture);
    }
    
    internal static string GetInfoStr() {
        return GetResourceManager().GetString("InfoStr", resourceCulture);
    }
    
    internal static string GetJaiminiOptNm() {
        return GetResourceManager().GetString("JaiminiOptNm", resourceCulture);
    }
    
    internal static string GetJainYogaNm() {
        return GetResourceManager().GetString("JainYogaNm", resourceCulture);
    }
    
    internal static string GetKaalSarpYogaOptNm() {
        return GetResourceManager().GetString("KaalSarpYogaOptNm", resourceCulture);
    }
    
    internal static string GetKaliyuga() {
        return GetResourceManager().GetString("Kaliyuga", resourceCulture);
    }
    
    internal static string GetKarakaTablesOptNm() {
        return GetResourceManager().GetString("KarakaTablesOptNm", resourceCulture);
    }
    
    internal static string GetKaranNm2() {
        return GetResourceManager().GetString("KaranNm2", resourceCulture);
    }
    
    internal static string GetKaranTablesOptNm() {
        return GetResourceManager().GetString("KaranTablesOptNm", resourceCulture);
    }
    
    internal static string GetKollam() {
        return GetResourceManager().GetString("Kollam", resourceCulture);
    }
    
    internal static string GetKPOptNm() {
        return GetResourceManager().GetString("KPOptNm", resourceCulture);
    }
    
    internal static string GetKPOptNm1() {
        return GetResourceManager().GetString("KPOptNm1", resourceCulture);
    }
    
    internal static string GetKPTransitOptNm() {
        return GetResourceManager().GetString("KPTransitOptNm", resourceCulture);
    }
    
    internal static string GetKrantiSamyaStr() {
        return GetResourceManager().GetString("KrantiSamyaStr", resourceCulture);
    }
    
    internal static string GetAgnivaasNm() {
        return GetResourceManager().GetString("lAgnivaasNm", resourceCulture);
    }
    
    internal static string GetLalKitabOptNm() {
        return GetResourceManager().GetString("LalKitabOptNm", resourceCulture);
    }
    
    internal static string GetLanguageStr() {
        return GetResourceManager().GetString("LanguageStr", resourceCulture);
    }
    
    internal static string GetLanguageStr3() {
        return GetResourceManager().GetString("LanguageStr3", resourceCulture);
    }
    
    internal static string GetLanguageStrDB() {
        return GetResourceManager().GetString("LanguageStrDB", resourceCulture);
    }
    
    internal static string GetLanguageTranslator() {
        return GetResourceManager().GetString("LanguageTranslator", resourceCulture);
    }
    
    internal static string GetAshtakootMatching() {
        return GetResourceManager().GetString("lAshtakootMatching", resourceCulture);
    }
    
    internal static string GetLatitude() {
        return GetResourceManager().GetString("Latitude", resourceCulture);
    }
    
    internal static string GetAvakhada() {
        return GetResourceManager().GetString("lAvakhada", resourceCulture);
    }
    
    internal static string GetAvakhadaPanchang() {
        return GetResourceManager().GetString("lAvakhadaPanchang", resourceCulture);
    }
    
    internal static string GetBirthDetails() {
        return GetResourceManager().GetString("lBirthDetails", resourceCulture);
    }
    
    internal static string GetFavourableGems() {
        return GetResourceManager().GetString("lFavourableGems", resourceCulture);
    }
    
    internal static string GetFavourabllePoints1() {
        return GetResourceManager().GetString("lFavourabllepoints1", resourceCulture);
    }
    
    internal static string GetFavourabllePoints2() {
        return GetResourceManager().GetString("lFavourabllepoints2", resourceCulture);
    }
    
    internal static string GetFriendshipTable() {
        return GetResourceManager().GetString("lFriendshipTable", resourceCulture);
    }
    
    internal static string GetGhatak() {
        return GetResourceManager().GetString("lGhatak", resourceCulture);
    }
    
    internal static string GetHarshBala() {
        return GetResourceManager().GetString("lHarshBala", resourceCulture);
    }
    
    internal static string GetHoraryResult() {
        return GetResourceManager().GetString("lHoraryResult", resourceCulture);
    }
    
    internal static string GetJaminiPranpada() {
        return GetResourceManager().GetString("lJaminiPranpada", resourceCulture);
    }
    
    internal static string GetKaalSarp() {
        return GetResourceManager().GetString("lKaalSarp", resourceCulture);
    }
    
    internal static string GetLKGrahRasiPhalNm() {
        return GetResourceManager().GetString("LKGrahRasiPhalNm", resourceCulture);
    }
    
    internal static string GetLKNote() {
        return GetResourceManager().GetString("LKNote", resourceCulture);
    }
    
    internal static string GetLKReading() {
        return GetResourceManager().GetString("LKReading", resourceCulture);
    }
    
    internal static string GetLkVarshPhalOptNm() {
        return GetResourceManager().GetString("LkVarshPhalOptNm", resourceCulture);
    }
    
    internal static string GetLkVarshPredOptNm() {
        return GetResourceManager().GetString("LkVarshPredOptNm", resourceCulture);
    }
    
    internal static string GetNumerologyFavorites() {
        return GetResourceManager().GetString("lNumerologyFavorites", resourceCulture);
    }
    
    internal static string GetNumerologyNamank() {
        return GetResourceManager().GetString("lNumerologyNamank", resourceCulture);
    }
    
    internal static string GetNumerologyRadicalNo() {
        return GetResourceManager().GetString("lNumerologyRadicalNo", resourceCulture);
    }
    
    internal static string GetNumerologyYantra() {
        return GetResourceManager().GetString("lNumerologyYantra", resourceCulture);
    }
    
    internal static string GetLongBodyPartsNm() {
        return GetResourceManager().GetString("LongBodyPartsNm", resourceCulture);
    }
    
    internal static string GetLongevityNature() {
        return GetResourceManager().GetString("LongevityNature", resourceCulture);
    }
    
    internal static string GetLongevityOptNm() {
        return GetResourceManager().GetString("LongevityOptNm", resourceCulture);
    }
    
    internal static string GetLongevityRemark() {
        return GetResourceManager().GetString("LongevityRemark", resourceCulture);
    }
    
    internal static string GetLongevityResult() {
        return GetResourceManager().GetString("LongevityResult", resourceCulture);
    }
    
    internal static string GetLongevityStrNm() {
        return GetResourceManager().GetString("LongevityStrNm", resourceCulture);
    }
    
    internal static string GetLongitude() {
        return GetResourceManager().GetString("Longitude", resourceCulture);
    }
    
    internal static string GetLongJaiminiStrNm() {
        return GetResourceManager().GetString("LongJaiminiStrNm", resourceCulture);
    }
    
    internal static string GetPanchangSub0() {
        return GetResourceManager().GetString("lPanchangSub0", resourceCulture);
    }
    
    internal static string GetPanchangTableHouse() {
        return GetResourceManager().GetString("lPanchangTableHouse", resourceCulture);
    }
    
    internal static string GetPanchvargeeyaBala() {
        return GetResourceManager().GetString("lPanchvargeeyaBala", resourceCulture);
    }
    
    internal static string GetRahuKaal() {
        return GetResourceManager().GetString("lRahuKaal", resourceCulture);
    }
    
    internal static string GetRemDashaPlanets() {
        return GetResourceManager().GetString("lRemDashaPlanets", resourceCulture);
    }
    
    internal static string GetRulingPlanets() {
        return GetResourceManager().GetString("lRulingPlanets", resourceCulture);
    }
    
    internal static string GetSadesati() {
        return GetResourceManager().GetString("lSadesati", resourceCulture);
    }
    
    internal static string GetSeasons() {
        return GetResourceManager().GetString("lSeasons", resourceCulture);
    }
    
    internal static string GetShadbala() {
        return GetResourceManager().GetString("lShadbala", resourceCulture);
    }
    
    internal static string GetVarsheshwar1() {
        return GetResourceManager().GetString("lVarsheshwar1", resourceCulture);
    }
    
    internal static string GetMah() {
        return GetResourceManager().GetString("Mah", resourceCulture);
    }
    
    internal static string GetMahNm2() {
        return GetResourceManager().GetString("MahNm2", resourceCulture);
    }
    
    internal static string GetMainTablesOptNm() {
        return GetResourceManager().GetString("MainTablesOptNm", resourceCulture);
    }
    
    internal static string GetManglikMatchAcceptable() {
        return GetResourceManager().GetString("ManglikMatchAcceptable", resourceCulture);
    }
    
    internal static string GetManglikMatchNotAcceptable() {
        return GetResourceManager().GetString("ManglikMatchNotAcceptable", resourceCulture);
    }
    
    internal static string GetManglikVicharOptNm() {
        return GetResourceManager().GetString("ManglikVicharOptNm", resourceCulture);
    }
    
    internal static string GetMatch14() {
        return GetResourceManager().GetString("Match14", resourceCulture);
    }
    
    internal static string GetMatch15() {
        return GetResourceManager().GetString("Match15", resourceCulture);
    }
    
    internal static string GetMatch23e() {
        return GetResourceManager().GetString("Match23e", resourceCulture);
    }
    
    internal static string GetMatch24e() {
        return GetResourceManager().GetString("Match24e", resourceCulture);
    }
    
    internal static string GetMatch25e() {
        return GetResourceManager().GetString("Match25e", resourceCulture);
    }
    
    internal static string GetMatch26e() {
        return GetResourceManager().GetString("Match26e", resourceCulture);
    }
    
    internal static string GetMatche18() {
        return GetResourceManager().GetString("Matche18", resourceCulture);
    }
    
    internal static string GetMatche19() {
        return GetResourceManager().GetString("Matche19", resourceCulture);
    }
    
    internal static string GetMatche20() {
        return GetResourceManager().GetString("Matche20", resourceCulture);
    }
    
    internal static string GetMatche21() {
        return GetResourceManager().GetString("Matche21", resourceCulture);
    }
    
    internal static string GetMatche22() {
        return GetResourceManager().GetString("Matche22", resourceCulture);
    }
    
    internal static string GetMatcheF1() {
        return GetResourceManager().GetString("MatcheF1", resourceCulture);
    }
    
    internal static string GetMatcheF10() {
        return GetResourceManager().GetString("MatcheF10", resourceCulture);
    }
    
    internal static string GetMatcheF11() {
        return GetResourceManager().GetString("MatcheF11", resourceCulture);
    }
    
    internal static string GetMatcheF12() {
        return GetResourceManager().GetString("MatcheF12", resourceCulture);
    }
    
    internal static string GetMatcheF13() {
        return GetResourceManager().GetString("MatcheF13", resourceCulture);
    }
    
    internal static string GetMatcheF14() {
        return GetResourceManager().GetString("MatcheF14", resourceCulture);
    }
    
    internal static string GetMatcheF15() {
        return GetResourceManager().GetString("MatcheF15", resourceCulture);
    }
    
    internal static string GetMatcheF16() {
        return GetResourceManager().GetString("MatcheF16", resourceCulture);
    }
    
    internal static string GetMatcheF17() {
        return GetResourceManager().GetString("MatcheF17", resourceCulture);
    }
    
    internal static string GetMatcheF2() {
        return GetResourceManager().GetString("MatcheF2", resourceCulture);
    }
    
    internal static string GetMatcheF3() {
        return GetResourceManager().GetString("MatcheF3", resourceCulture);
    }
    
    internal static string GetMatcheF4() {
        return GetResourceManager().GetString("MatcheF4", resourceCulture);
    }
    
    internal static string GetMatcheF5() {
        return GetResourceManager().GetString("MatcheF5", resourceCulture);
    }
    
    internal static string GetMatcheF6() {
        return GetResourceManager().GetString("MatcheF6", resourceCulture);
    }
    
    internal static string GetMatcheF7() {
        return GetResourceManager().GetString("MatcheF7", resourceCulture);
    }
    
    internal static string GetMatcheF8() {
        return GetResourceManager().GetString("MatcheF8", resourceCulture);
    }
    
    internal static string GetMatcheF9() {
        return GetResourceManager().GetString("MatcheF9", resourceCulture);
    }
    
    internal static string GetMatcheM1() {
        return GetResourceManager().GetString("MatcheM1", resourceCulture);
    }
    
    internal static string GetMatcheM10() {
        return GetResourceManager().GetString("MatcheM10", resourceCulture);
    }
    
    internal static string GetMatcheM11() {
        return GetResourceManager().GetString("MatcheM11", resourceCulture);
    }
    
    internal static string GetMatcheM12() {
        return GetResourceManager().GetString("MatcheM12", resourceCulture);
    }
    
    internal static string GetMatcheM13() {
        return GetResourceManager().GetString("MatcheM13", resourceCulture);
    }
    
    internal static string GetMatcheM14() {
        return GetResourceManager().GetString("MatcheM14", resourceCulture);
    }
    
    internal static string GetMatcheM15() {
        return GetResourceManager().GetString("MatcheM15", resourceCulture);
    }
    
    internal static string GetMatcheM16() {
        return GetResourceManager().GetString("MatcheM16", resourceCulture);
    }
    
    internal static string GetMatcheM17() {
        return GetResourceManager().GetString("MatcheM17", resourceCulture);
    }
    
    internal static string GetMatcheM2() {
        return GetResourceManager().GetString("MatcheM2", resourceCulture);
    }
    
    internal static string GetMatcheM3() {
        return GetResourceManager().GetString("MatcheM3", resourceCulture);
    }
    
    internal static string GetMatcheM4() {
        return GetResourceManager().GetString("MatcheM4", resourceCulture);
    }
    
    internal static string GetMatcheM5() {
        return GetResourceManager().GetString("MatcheM5", resourceCulture);
    }
    
    internal static string GetMatcheM6() {
        return GetResourceManager().GetString("MatcheM6", resourceCulture);
    }
    
    internal static string GetMatcheM7() {
        return GetResourceManager().GetString("MatcheM7", resourceCulture);
    }
    
    internal static string GetMatcheM8() {
        return GetResourceManager().GetString("MatcheM8", resourceCulture);
    }
    
    internal static string GetMatcheM9() {
        return GetResourceManager().GetString("MatcheM9", resourceCulture);
    }
    
    internal static string GetMatchF1() {
        return GetResourceManager().GetString("MatchF1", resourceCulture);
    }
    
    internal static string GetMatchF10() {
        return GetResourceManager().GetString("MatchF10", resourceCulture);
    }
    
    internal static string GetMatchF11() {
        return GetResourceManager().GetString("MatchF11", resourceCulture);
    }
    
    internal static string GetMatchF12() {
        return GetResourceManager().GetString("MatchF12", resourceCulture);
    }
    
    internal static string GetMatchF13() {
        return GetResourceManager().GetString("MatchF13", resourceCulture);
    }
    
    internal static string GetMatchF2() {
        return GetResourceManager().GetString("MatchF2", resourceCulture);
    }
    
    internal static string GetMatchF3() {
        return GetResourceManager().GetString("MatchF3", resourceCulture);
    }
    
    internal static string GetMatchF4() {
        return GetResourceManager().GetString("MatchF4", resourceCulture);
    }
    
    internal static string GetMatchF5() {
        return GetResourceManager().GetString("MatchF5", resourceCulture);
    }
    
    internal static string GetMatchF6() {
        return GetResourceManager().GetString("MatchF6", resourceCulture);
    }
    
    internal static string GetMatchF7() {
        return GetResourceManager().GetString("MatchF7", resourceCulture);
    }
    
    internal static string GetMatchF8() {
        return GetResourceManager().GetString("MatchF8", resourceCulture);
    }
    
    internal static string GetMatchF9() {
        return GetResourceManager().GetString("MatchF9", resourceCulture);
    }
    
    internal static string GetMatchingOptNm() {
        return GetResourceManager().GetString("MatchingOptNm", resourceCulture);
    }
    
    internal static string GetMatchingPredOptNm() {
        return GetResourceManager().GetString("MatchingPredOptNm", resourceCulture);
    }
    
    internal static string GetMatchM1() {
        return GetResourceManager().GetString("MatchM1", resourceCulture);
    }
    
    internal static string GetMatchM10() {
        return GetResourceManager().GetString("MatchM10", resourceCulture);
    }
    
    internal static string GetMatchM11() {
        return GetResourceManager().GetString("MatchM11", resourceCulture);
    }
    
    internal static string GetMatchM12() {
        return GetResourceManager().GetString("MatchM12", resourceCulture);
    }
    
    internal static string GetMatchM13() {
        return GetResourceManager().GetString("MatchM13", resourceCulture);
    }
    
    internal static string GetMatchM2() {
        return GetResourceManager().GetString("MatchM2", resourceCulture);
    }
    
    internal static string GetMatchM3() {
        return GetResourceManager().GetString("MatchM3", resourceCulture);
    }
    
    internal static string GetMatchM4() {
        return GetResourceManager().GetString("MatchM4", resourceCulture);
    }
    
    internal static string GetMatchM5() {
        return GetResourceManager().GetString("MatchM5", resourceCulture);
    }
    
    internal static string GetMatchM6() {
        return GetResourceManager().GetString("MatchM6", resourceCulture);
    }
    
    internal static string GetMatchM7() {
        return GetResourceManager().GetString("MatchM7", resourceCulture);
    }
    
    internal static string GetMatchM8() {
        return GetResourceManager().GetString("MatchM8", resourceCulture);
    }
    
    internal static string GetMatchM9() {
        return GetResourceManager().GetString("MatchM9", resourceCulture);
    }
    
    internal static string GetMDMenu() {
        return GetResourceManager().GetString("MDMenu", resourceCulture);
    }
    
    internal static string GetMeterOpt1() {
        return GetResourceManager().GetString("MeterOpt1", resourceCulture);
    }
    
    internal static string GetMinus() {
        return GetResourceManager().GetString("Minus", resourceCulture);
    }
    
    internal static string GetModalMasterStr() {
        return GetResourceManager().GetString("ModalMasterStr", resourceCulture);
    }
    
    internal static string GetMonth1() {
        return GetResourceManager().GetString("Month1", resourceCulture);
    }
    
    internal static string GetMuDateDetail() {
        return GetResourceManager().GetString("MuDateDetail", resourceCulture);
    }
    
    internal static string GetMuFromTime() {
        return GetResourceManager().GetString("MuFromTime", resourceCulture);
    }
    
    internal static string GetMuGrade() {
        return GetResourceManager().GetString("MuGrade", resourceCulture);
    }
    
    internal static string GetMuhuratLagnaTithiNm() {
        return GetResourceManager().GetString("MuhuratLagnaTithiNm", resourceCulture);
    }
    
    internal static string GetMuhuratMaster() {
        return GetResourceManager().GetString("MuhuratMaster", resourceCulture);
    }
    
    internal static string GetMuhuratNativeNm() {
        return GetResourceManager().GetString("MuhuratNativeNm", resourceCulture);
    }
    
    internal static string GetMuhuratNature() {
        return GetResourceManager().GetString("MuhuratNature", resourceCulture);
    }
    
    internal static string GetMuhuratPakshAmavasPurnima() {
        return GetResourceManager().GetString("MuhuratPakshAmavasPurnima", resourceCulture);
    }
    
    internal static string GetMuhuratSet() {
        return GetResourceManager().GetString("MuhuratSet", resourceCulture);
    }
    
    internal static string GetMuhuratStr() {
        return GetResourceManager().GetString("MuhuratStr", resourceCulture);
    }
    
    internal static string GetMuhuratTabContrlText() {
        return GetResourceManager().GetString("MuhuratTabContrlText", resourceCulture);
    }
    
    internal static string GetMuhuratTableHeader() {
        return GetResourceManager().GetString("MuhuratTableHeader", resourceCulture);
    }
    
    internal static string GetMuhuratTmStr() {
        return GetResourceManager().GetString("MuhuratTmStr", resourceCulture);
    }
    
    internal static string GetMuhuratTransit() {
        return GetResourceManager().GetString("MuhuratTransit", resourceCulture);
    }
    
    internal static string GetMuhurtaLegend() {
        return GetResourceManager().GetString("MuhurtaLegend", resourceCulture);
    }
    
    internal static string GetMundaneDayLord() {
        return GetResourceManager().GetString("MundaneDayLord", resourceCulture);
    }
    
    internal static string GetMundaneLeftHead() {
        return GetResourceManager().GetString("MundaneLeftHead", resourceCulture);
    }
    
    internal static string GetMundaneOptMain() {
        return GetResourceManager().GetString("MundaneOptMain", resourceCulture);
    }
    
    internal static string GetMundaneSamvatKritiDev010() {
        return GetResourceManager().GetString("MundaneSamvatKritiDev010", resourceCulture);
    }
    
    internal static string GetMuOptAllSpecial() {
        return GetResourceManager().GetString("MuOptAllSpecial", resourceCulture);
    }
    
    internal static string GetMuOptChaughariaRahu() {
        return GetResourceManager().GetString("MuOptChaughariaRahu", resourceCulture);
    }
    
    internal static string GetMuOptCombustTypeNm() {
        return GetResourceManager().GetString("MuOptCombustTypeNm", resourceCulture);
    }
    
    internal static string GetMuOptEclipse() {
        return GetResourceManager().GetString("MuOptEclipse", resourceCulture);
    }
    
    internal static string GetMuOptFullEclipse() {
        return GetResourceManager().GetString("MuOptFullEclipse", resourceCulture);
    }
    
    internal static string GetMuOptHora() {
        return GetResourceManager().GetString("MuOptHora", resourceCulture);
    }
    
    internal static string GetMuOptionStr() {
        return GetResourceManager().GetString("MuOptionStr", resourceCulture);
    }
    
    internal static string GetMuOptionStr1() {
        return GetResourceManager().GetString("MuOptionStr1", resourceCulture);
    }
    
    internal static string GetMuOptMahPakshCh() {
        return GetResourceManager().GetString("MuOptMahPakshCh", resourceCulture);
    }
    
    internal static string GetMuOptMahPakshKar() {
        return GetResourceManager().GetString("MuOptMahPakshKar", resourceCulture);
    }
    
    internal static string GetMuOptMoonInHouse() {
        return GetResourceManager().GetString("MuOptMoonInHouse", resourceCulture);
    }
    
    internal static string GetMuOptPartialEclipse() {
        return GetResourceManager().GetString("MuOptPartialEclipse", resourceCulture);
    }
    
    internal static string GetMuOptPlnCombust() {
        return GetResourceManager().GetString("MuOptPlnCombust", resourceCulture);
    }
    
    internal static string GetMuOptPlnCombustBeforeAfter() {
        return GetResourceManager().GetString("MuOptPlnCombustBeforeAfter", resourceCulture);
    }
    
    internal static string GetMuOptPlnCombustDays() {
        return GetResourceManager().GetString("MuOptPlnCombustDays", resourceCulture);
    }
    
    internal static string GetMuOptSpecialChk() {
        return GetResourceManager().GetString("MuOptSpecialChk", resourceCulture);
    }
    
    internal static string GetMuOptTithi() {
        return GetResourceManager().GetString("MuOptTithi", resourceCulture);
    }
    
    internal static string GetMuOptTithiAus() {
        return GetResourceManager().GetString("MuOptTithiAus", resourceCulture);
    }
    
    internal static string GetMuOptTithiInAus() {
        return GetResourceManager().GetString("MuOptTithiInAus", resourceCulture);
    }
    
    internal static string GetMuOptVastuChk() {
        return GetResourceManager().GetString("MuOptVastuChk", resourceCulture);
    }
    
    internal static string GetMuOptYatraChk() {
        return GetResourceManager().GetString("MuOptYatraChk", resourceCulture);
    }
    
    internal static string GetMuOptYoga() {
        return GetResourceManager().GetString("MuOptYoga", resourceCulture);
    }
    
    internal static string GetMuOptYogaAus() {
        return GetResourceManager().GetString("MuOptYogaAus", resourceCulture);
    }
    
    internal static string GetMuOptYogaInAus() {
        return GetResourceManager().GetString("MuOptYogaInAus", resourceCulture);
    }
    
    internal static string GetMuToTime() {
        return GetResourceManager().GetString("MuToTime", resourceCulture);
    }
    
    internal static string GetMuTransitStr() {
        return GetResourceManager().GetString("MuTransitStr", resourceCulture);
    }
    
    internal static string GetNakshatraKickedNm() {
        return GetResourceManager().GetString("NakshatraKickedNm", resourceCulture);
    }
    
    internal static string GetNakshatraLeftHead() {
        return GetResourceManager().GetString("NakshatraLeftHead", resourceCulture);
    }
    
    internal static string GetNakshatraNm2() {
        return GetResourceManager().GetString("NakshatraNm2", resourceCulture);
    }
    
    internal static string GetName() {
        return GetResourceManager().GetString("Name", resourceCulture);
    }
    
    internal static string GetNatalOptNm() {
        return GetResourceManager().GetString("NatalOptNm", resourceCulture);
    }
    
    internal static string GetNationalOpt1() {
        return GetResourceManager().GetString("NationalOpt1", resourceCulture);
    }
    
    internal static string GetNew() {
        return GetResourceManager().GetString("New", resourceCulture);
    }
    
    internal static string GetNewMoon() {
        return GetResourceManager().GetString("NewMoon", resourceCulture);
    }
    
    internal static string GetNumerologyOptNm() {
        return GetResourceManager().GetString("NumerologyOptNm", resourceCulture);
    }
    
    internal static string GetNumerologyPredOptNm() {
        return GetResourceManager().GetString("NumerologyPredOptNm", resourceCulture);
    }
    
    internal static string GetOK() {
        return GetResourceManager().GetString("OK", resourceCulture);
    }
    
    internal static string GetOthersLongevityOptNm() {
        return GetResourceManager().GetString("OthersLongevityOptNm", resourceCulture);
    }
    
    internal static string GetPageMasterStr() {
        return GetResourceManager().GetString("PageMasterStr", resourceCulture);
    }
    
    internal static string GetPageSetupStr() {
        return GetResourceManager().GetString("PageSetupStr", resourceCulture);
    }
    
    internal static string GetPaksha() {
        return GetResourceManager().GetString("Paksha", resourceCulture);
    }
    
    internal static string GetPanchAmritTithi() {
        return GetResourceManager().GetString("PanchAmritTithi", resourceCulture);
    }
    
    internal static string GetPanchangHouseTableNm() {
        return GetResourceManager().GetString("PanchangHouseTableNm", resourceCulture);
    }
    
    internal static string GetPanchangKarakNm() {
        return GetResourceManager().GetString("PanchangKarakNm", resourceCulture);
    }
    
    internal static string GetPanchangNakshatraTableNm() {
        return GetResourceManager().GetString("PanchangNakshatraTableNm", resourceCulture);
    }
    
    internal static string GetPanchangOptNm() {
        return GetResourceManager().GetString("PanchangOptNm", resourceCulture);
    }
    
    internal static string GetPanchangRasiTableNm() {
        return GetResourceManager().GetString("PanchangRasiTableNm", resourceCulture);
    }
    
    internal static string GetPanchangRiseSet() {
        return GetResourceManager().GetString("PanchangRiseSet", resourceCulture);
    }
    
    internal static string GetPanchangSubOptNm() {
        return GetResourceManager().GetString("PanchangSubOptNm", resourceCulture);
    }
    
    internal static string GetPanchAshtakMFStr() {
        return GetResourceManager().GetString("PanchAshtakMFStr", resourceCulture);
    }
    
    internal static string GetPanchDagadTithi() {
        return GetResourceManager().GetString("PanchDagadTithi", resourceCulture);
    }
    
    internal static string GetPanchGrahPravesh() {
        return GetResourceManager().GetString("PanchGrahPravesh", resourceCulture);
    }
    
    internal static string GetPanchHMS() {
        return GetResourceManager().GetString("PanchHMS", resourceCulture);
    }
    
    internal static string GetPanchHouseNoTableNm() {
        return GetResourceManager().GetString("PanchHouseNoTableNm", resourceCulture);
    }
    
    internal static string GetPanchHouseTableNm() {
        return GetResourceManager().GetString("PanchHouseTableNm", resourceCulture);
    }
    
    internal static string GetPanchHutashanTithi() {
        return GetResourceManager().GetString("PanchHutashanTithi", resourceCulture);
    }
    
    internal static string GetPanchKalashChakraPhal() {
        return GetResourceManager().GetString("PanchKalashChakraPhal", resourceCulture);
    }
    
    internal static string GetPanchKaranLordNm() {
        return GetResourceManager().GetString("PanchKaranLordNm", resourceCulture);
    }
    
    internal static string GetPanchKaranTithiNm() {
        return GetResourceManager().GetString("PanchKaranTithiNm", resourceCulture);
    }
    
    internal static string GetPanchKaranTithiNm3() {
        return GetResourceManager().GetString("PanchKaranTithiNm3", resourceCulture);
    }
    
    internal static string GetPanchKrantiSamyaRule() {
        return GetResourceManager().GetString("PanchKrantiSamyaRule", resourceCulture);
    }
    
    internal static string GetPanchLableNm() {
        return GetResourceManager().GetString("PanchLableNm", resourceCulture);
    }
    
    internal static string GetPanchMrityuTithi() {
        return GetResourceManager().GetString("PanchMrityuTithi", resourceCulture);
    }
    
    internal static string GetPanchMuhutatTableHead() {
        return GetResourceManager().GetString("PanchMuhutatTableHead", resourceCulture);
    }
    
    internal static string GetPanchNeevPoojan() {
        return GetResourceManager().GetString("PanchNeevPoojan", resourceCulture);
    }
    
    internal static string GetPanchOilBathStr() {
        return GetResourceManager().GetString("PanchOilBathStr", resourceCulture);
    }
    
    internal static string GetPanchOthersYogaNm() {
        return GetResourceManager().GetString("PanchOthersYogaNm", resourceCulture);
    }
    
    internal static string GetPanchRpt3OptNm() {
        return GetResourceManager().GetString("PanchRpt3OptNm", resourceCulture);
    }
    
    internal static string GetPanchSiddhiTithi() {
        return GetResourceManager().GetString("PanchSiddhiTithi", resourceCulture);
    }
    
    internal static string GetPanchTithiTypes() {
        return GetResourceManager().GetString("PanchTithiTypes", resourceCulture);
    }
    
    internal static string GetPanchTripuskarTithi() {
        return GetResourceManager().GetString("PanchTripuskarTithi", resourceCulture);
    }
    
    internal static string GetPanchVahanKray() {
        return GetResourceManager().GetString("PanchVahanKray", resourceCulture);
    }
    
    internal static string GetPanchVishTithi() {
        return GetResourceManager().GetString("PanchVishTithi", resourceCulture);
    }
    
    internal static string GetPanchVivahMuhurt() {
        return GetResourceManager().GetString("PanchVivahMuhurt", resourceCulture);
    }
    
    internal static string GetPanchYatraMuhurat() {
        return GetResourceManager().GetString("PanchYatraMuhurat", resourceCulture);
    }
    
    internal static string GetPanchYearStr() {
        return GetResourceManager().GetString("PanchYearStr", resourceCulture);
    }
    
    internal static string GetPanchYogaDtlNm() {
        return GetResourceManager().GetString("PanchYogaDtlNm", resourceCulture);
    }
    
    internal static string GetPanchYogaGoodBad() {
        return GetResourceManager().GetString("PanchYogaGoodBad", resourceCulture);
    }
    
    internal static string GetPanchYogaLordNm() {
        return GetResourceManager().GetString("PanchYogaLordNm", resourceCulture);
    }
    
    internal static string GetPanchYogaNatureNm() {
        return GetResourceManager().GetString("PanchYogaNatureNm", resourceCulture);
    }
    
    internal static string GetPitriDoshStr() {
        return GetResourceManager().GetString("PitriDoshStr", resourceCulture);
    }
    
    internal static string GetPlaceFinder() {
        return GetResourceManager().GetString("PlaceFinder", resourceCulture);
    }
    
    internal static string GetPlanetCombustNm() {
        return GetResourceManager().GetString("PlanetCombustNm", resourceCulture);
    }
    
    internal static string GetPlanetCombustNmretro() {
        return GetResourceManager().GetString("PlanetCombustNmretro", resourceCulture);
    }
    
    internal static string GetPlanetReadingOptNm() {
        return GetResourceManager().GetString("PlanetReadingOptNm", resourceCulture);
    }
    
    internal static string GetPlanetsOptNm() {
        return GetResourceManager().GetString("PlanetsOptNm", resourceCulture);
    }
    
    internal static string GetPlanetTablesOptNm() {
        return GetResourceManager().GetString("PlanetTablesOptNm", resourceCulture);
    }
    
    internal static string GetPlus() {
        return GetResourceManager().GetString("Plus", resourceCulture);
    }
    
    internal static string GetPredictionOptNm() {
        return GetResourceManager().GetString("PredictionOptNm", resourceCulture);
    }
    
    internal static string GetPricesOpt1() {
        return GetResourceManager().GetString("PricesOpt1", resourceCulture);
    }
    
    internal static string GetPrinterMasterStr() {
        return GetResourceManager().GetString("PrinterMasterStr", resourceCulture);
    }
    
    internal static string GetPrnAshtakTableStr() {
        return GetResourceManager().GetString("PrnAshtakTableStr", resourceCulture);
    }
    
    internal static string GetPrnAshtakvargaGraphStr() {
        return GetResourceManager().GetString("PrnAshtakvargaGraphStr", resourceCulture);
    }
    
    internal static string GetPrnAspectComment() {
        return GetResourceManager().GetString("PrnAspectComment", resourceCulture);
    }
    
    internal static string GetPrnAspectLeftHead() {
        return GetResourceManager().GetString("PrnAspectLeftHead", resourceCulture);
    }
    
    internal static string GetPrnAspectStr() {
        return GetResourceManager().GetString("PrnAspectStr", resourceCulture);
    }
    
    internal static string GetPrnAspectTopHead() {
        return GetResourceManager().GetString("PrnAspectTopHead", resourceCulture);
    }
    
    internal static string GetPrnAstroGraph() {
        return GetResourceManager().GetString("PrnAstroGraph", resourceCulture);
    }
    
    internal static string GetPrnAstroGraphNote() {
        return GetResourceManager().GetString("PrnAstroGraphNote", resourceCulture);
    }
    
    internal static string GetPrnAstroHeader() {
        return GetResourceManager().GetString("PrnAstroHeader", resourceCulture);
    }
    
    internal static string GetPrnBalanceDashaStr() {
        return GetResourceManager().GetString("PrnBalanceDashaStr", resourceCulture);
    }
    
    internal static string GetPrnBhavabalaGraphStr() {
        return GetResourceManager().GetString("PrnBhavabalaGraphStr", resourceCulture);
    }
    
    internal static string GetPrnBhavaBalaStr() {
        return GetResourceManager().GetString("PrnBhavaBalaStr", resourceCulture);
    }
    
    internal static string GetPrnBirthDetailStr() {
        return GetResourceManager().GetString("PrnBirthDetailStr", resourceCulture);
    }
    
    internal static string GetPrnBirthPredictionHead() {
        return GetResourceManager().GetString("PrnBirthPredictionHead", resourceCulture);
    }
    
    internal static string GetPrnChaitraKartikadiNm() {
        return GetResourceManager().GetString("PrnChaitraKartikadiNm", resourceCulture);
    }
    
    internal static string GetPrnChartHouseNoStr() {
        return GetResourceManager().GetString("PrnChartHouseNoStr", resourceCulture);
    }
    
    internal static string GetPrnChartHouseNoStr1() {
        return GetResourceManager().GetString("PrnChartHouseNoStr1", resourceCulture);
    }
    
    internal static string GetPrnDashaComment() {
        return GetResourceManager().GetString("PrnDashaComment", resourceCulture);
    }
    
    internal static string GetPrnDashaComment1() {
        return GetResourceManager().GetString("PrnDashaComment1", resourceCulture);
    }
    
    internal static string GetPrnDwadasvargaStr() {
        return GetResourceManager().GetString("PrnDwadasvargaStr", resourceCulture);
    }
    
    internal static string GetPrnDwadasvargaStrShort() {
        return GetResourceManager().GetString("PrnDwadasvargaStrShort", resourceCulture);
    }
    
    internal static string GetPrnFavourablePoints() {
        return GetResourceManager().GetString("PrnFavourablePoints", resourceCulture);
    }
    
    internal static string GetPrnFestivalList() {
        return GetResourceManager().GetString("PrnFestivalList", resourceCulture);
    }
    
    internal static string GetPrnFriendship() {
        return GetResourceManager().GetString("PrnFriendship", resourceCulture);
    }
    
    internal static string GetPrnFriendshipTableStr() {
        return GetResourceManager().GetString("PrnFriendshipTableStr", resourceCulture);
    }
    
    internal static string GetPrnGemRemedie() {
        return GetResourceManager().GetString("PrnGemRemedie", resourceCulture);
    }
    
    internal static string GetPrnGemSelectionStr() {
        return GetResourceManager().GetString("PrnGemSelectionStr", resourceCulture);
    }
    
    internal static string GetPrnHarshBala() {
        return GetResourceManager().GetString("PrnHarshBala", resourceCulture);
    }
    
    internal static string GetPrnHarshBalaShort() {
        return GetResourceManager().GetString("PrnHarshBalaShort", resourceCulture);
    }
    
    internal static string GetPrnHoraryStr() {
        return GetResourceManager().GetString("PrnHoraryStr", resourceCulture);
    }
    
    internal static string GetPrnJainRpt() {
        return GetResourceManager().GetString("PrnJainRpt", resourceCulture);
    }
    
    internal static string GetPrnKaalChakraDashaStr() {
        return GetResourceManager().GetString("PrnKaalChakraDashaStr", resourceCulture);
    }
    
    internal static string GetPrnKeralaMahNm3() {
        return GetResourceManager().GetString("PrnKeralaMahNm3", resourceCulture);
    }
    
    internal static string GetPrnKPHead() {
        return GetResourceManager().GetString("PrnKPHead", resourceCulture);
    }
    
    internal static string GetPrnKPHeader() {
        return GetResourceManager().GetString("PrnKPHeader", resourceCulture);
    }
    
    internal static string GetPrnKPStarLordStr() {
        return GetResourceManager().GetString("PrnKPStarLordStr", resourceCulture);
    }
    
    internal static string GetPrnKPStarOfOccStr() {
        return GetResourceManager().GetString("PrnKPStarOfOccStr", resourceCulture);
    }
    
    internal static string GetPrnLKDashaComment() {
        return GetResourceManager().GetString("PrnLKDashaComment", resourceCulture);
    }
    
    internal static string GetPrnLKDebtsStr() {
        return GetResourceManager().GetString("PrnLKDebtsStr", resourceCulture);
    }
    
    internal static string GetPrnLKDharmi() {
        return GetResourceManager().GetString("PrnLKDharmi", resourceCulture);
    }
    
    internal static string GetPrnLKHeader() {
        return GetResourceManager().GetString("PrnLKHeader", resourceCulture);
    }
    
    internal static string GetPrnLKHeadStr() {
        return GetResourceManager().GetString("PrnLKHeadStr", resourceCulture);
    }
    
    internal static string GetPrnLKHindiHead() {
        return GetResourceManager().GetString("PrnLKHindiHead", resourceCulture);
    }
    
    internal static string GetPrnLKNaabalig() {
        return GetResourceManager().GetString("PrnLKNaabalig", resourceCulture);
    }
    
    internal static string GetPrnLKRatandh() {
        return GetResourceManager().GetString("PrnLKRatandh", resourceCulture);
    }
    
    internal static string GetPrnLKTevaDetails() {
        return GetResourceManager().GetString("PrnLKTevaDetails", resourceCulture);
    }
    
    internal static string GetPrnLKTevaNm() {
        return GetResourceManager().GetString("PrnLKTevaNm", resourceCulture);
    }
    
    internal static string GetPrnMAshtakootStr() {
        return GetResourceManager().GetString("PrnMAshtakootStr", resourceCulture);
    }
    
    internal static string GetPrnMatchArea() {
        return GetResourceManager().GetString("PrnMatchArea", resourceCulture);
    }
    
    internal static string GetPrnMatchDetails() {
        return GetResourceManager().GetString("PrnMatchDetails", resourceCulture);
    }
    
    internal static string GetPrnMatchingHeader() {
        return GetResourceManager().GetString("PrnMatchingHeader", resourceCulture);
    }
    
    internal static string GetPrnMatchStr() {
        return GetResourceManager().GetString("PrnMatchStr", resourceCulture);
    }
    
    internal static string GetPrnMonthlyPredictionStr() {
        return GetResourceManager().GetString("PrnMonthlyPredictionStr", resourceCulture);
    }
    
    internal static string GetPrnMuGrade() {
        return GetResourceManager().GetString("PrnMuGrade", resourceCulture);
    }
    
    internal static string GetPrnMuGradeDetailStr() {
        return GetResourceManager().GetString("PrnMuGradeDetailStr", resourceCulture);
    }
    
    internal static string GetPrnMuhurtaHeader() {
        return GetResourceManager().GetString("PrnMuhurtaHeader", resourceCulture);
    }
    
    internal static string GetPrnMuhurtaNative() {
        return GetResourceManager().GetString("PrnMuhurtaNative", resourceCulture);
    }
    
    internal static string GetPrnMuhurtaRpt() {
        return GetResourceManager().GetString("PrnMuhurtaRpt", resourceCulture);
    }
    
    internal static string GetPrnMuhurtaRpt1() {
        return GetResourceManager().GetString("PrnMuhurtaRpt1", resourceCulture);
    }
    
    internal static string GetPrnMuhurtaRptNote() {
        return GetResourceManager().GetString("PrnMuhurtaRptNote", resourceCulture);
    }
    
    internal static string GetPrnMuhurtaStr() {
        return GetResourceManager().GetString("PrnMuhurtaStr", resourceCulture);
    }
    
    internal static string GetPrnMuMarriageTopHead() {
        return GetResourceManager().GetString("PrnMuMarriageTopHead", resourceCulture);
    }
    
    internal static string GetPrnMuNote() {
        return GetResourceManager().GetString("PrnMuNote", resourceCulture);
    }
    
    internal static string GetPrnMuslimFestRpt() {
        return GetResourceManager().GetString("PrnMuslimFestRpt", resourceCulture);
    }
    
    internal static string GetPrnMuslimMonthNm() {
        return GetResourceManager().GetString("PrnMuslimMonthNm", resourceCulture);
    }
    
    internal static string GetPrnMuslimSamvat() {
        return GetResourceManager().GetString("PrnMuslimSamvat", resourceCulture);
    }
    
    internal static string GetPrnMuTimesTopHead() {
        return GetResourceManager().GetString("PrnMuTimesTopHead", resourceCulture);
    }
    
    internal static string GetPrnNumerologyHeader() {
        return GetResourceManager().GetString("PrnNumerologyHeader", resourceCulture);
    }
    
    internal static string GetPrnNumGraphStr() {
        return GetResourceManager().GetString("PrnNumGraphStr", resourceCulture);
    }
    
    internal static string GetPrnNumHead() {
        return GetResourceManager().GetString("PrnNumHead", resourceCulture);
    }
    
    internal static string GetPrnNumNameStr1() {
        return GetResourceManager().GetString("PrnNumNameStr1", resourceCulture);
    }
    
    internal static string GetPrnNumNameStr2() {
        return GetResourceManager().GetString("PrnNumNameStr2", resourceCulture);
    }
    
    internal static string GetPrnNumNameStr3() {
        return GetResourceManager().GetString("PrnNumNameStr3", resourceCulture);
    }
    
    internal static string GetPrnNumNameStr4() {
        return GetResourceManager().GetString("PrnNumNameStr4", resourceCulture);
    }
    
    internal static string GetPrnPackageNm3() {
        return GetResourceManager().GetString("PrnPackageNm3", resourceCulture);
    }
    
    internal static string GetPrnPanchang1Str() {
        return GetResourceManager().GetString("PrnPanchang1Str", resourceCulture);
    }
    
    internal static string GetPrnPanchangStr() {
        return GetResourceManager().GetString("PrnPanchangStr", resourceCulture);
    }
    
    internal static string GetPrnPanchCompareRpt() {
        return GetResourceManager().GetString("PrnPanchCompareRpt", resourceCulture);
    }
    
    internal static string GetPrnPanchEclipseRpt() {
        return GetResourceManager().GetString("PrnPanchEclipseRpt", resourceCulture);
    }
    
    internal static string GetPrnPanchEkadashi() {
        return GetResourceManager().GetString("PrnPanchEkadashi", resourceCulture);
    }
    
    internal static string GetPrnPanchEkadashiRpt() {
        return GetResourceManager().GetString("PrnPanchEkadashiRpt", resourceCulture);
    }
    
    internal static string GetPrnPanchEphMoonRpt() {
        return GetResourceManager().GetString("PrnPanchEphMoonRpt", resourceCulture);
    }
    
    internal static string GetPrnPanchMonthNm() {
        return GetResourceManager().GetString("PrnPanchMonthNm", resourceCulture);
    }
    
    internal static string GetPrnPanchMonthNm2() {
        return GetResourceManager().GetString("PrnPanchMonthNm2", resourceCulture);
    }
    
    internal static string GetPrnPanchRahuRpt() {
        return GetResourceManager().GetString("PrnPanchRahuRpt", resourceCulture);
    }
    
    internal static string GetPrnPanchRpt4() {
        return GetResourceManager().GetString("PrnPanchRpt4", resourceCulture);
    }
    
    internal static string GetPrnPanchSankrantiRpt() {
        return GetResourceManager().GetString("PrnPanchSankrantiRpt", resourceCulture);
    }
    
    internal static string GetPrnPanchSomvatiRpt() {
        return GetResourceManager().GetString("PrnPanchSomvatiRpt", resourceCulture);
    }
    
    internal static string GetPrnPanchvargeeyaBala() {
        return GetResourceManager().GetString("PrnPanchvargeeyaBala", resourceCulture);
    }
    
    internal static string GetPrnPlanetDegStr() {
        return GetResourceManager().GetString("PrnPlanetDegStr", resourceCulture);
    }
    
    internal static string GetPrnPocketSizeHeaders() {
        return GetResourceManager().GetString("PrnPocketSizeHeaders", resourceCulture);
    }
    
    internal static string GetPrnPrashtaChartStr() {
        return GetResourceManager().GetString("PrnPrashtaChartStr", resourceCulture);
    }
    
    internal static string GetPrnPrintPageNm() {
        return GetResourceManager().GetString("PrnPrintPageNm", resourceCulture);
    }
    
    internal static string GetPrnPunchEphPlanetRpt() {
        return GetResourceManager().GetString("PrnPunchEphPlanetRpt", resourceCulture);
    }
    
    internal static string GetPrnPunchPlanetEntryRpt() {
        return GetResourceManager().GetString("PrnPunchPlanetEntryRpt", resourceCulture);
    }
    
    internal static string GetPrnRatnaVicharStr() {
        return GetResourceManager().GetString("PrnRatnaVicharStr", resourceCulture);
    }
    
    internal static string GetPrnRetroCombustRahuStr() {
        return GetResourceManager().GetString("PrnRetroCombustRahuStr", resourceCulture);
    }
    
    internal static string GetPrnSadesatiConsider() {
        return GetResourceManager().GetString("PrnSadesatiConsider", resourceCulture);
    }
    
    internal static string GetPrnSadesatiPeriod() {
        return GetResourceManager().GetString("PrnSadesatiPeriod", resourceCulture);
    }
    
    internal static string GetPrnSaham() {
        return GetResourceManager().GetString("PrnSaham", resourceCulture);
    }
    
    internal static string GetPrnSaiLKDashaComment() {
        return GetResourceManager().GetString("PrnSaiLKDashaComment", resourceCulture);
    }
    
    internal static string GetPrnSaiLKHeadStr() {
        return GetResourceManager().GetString("PrnSaiLKHeadStr", resourceCulture);
    }
    
    internal static string GetPrnSaiLKTevaDetails() {
        return GetResourceManager().GetString("PrnSaiLKTevaDetails", resourceCulture);
    }
    
    internal static string GetPrnSarvatobhadraStr() {
        return GetResourceManager().GetString("PrnSarvatobhadraStr", resourceCulture);
    }
    
    internal static string GetPrnShadBalaStr() {
        return GetResourceManager().GetString("PrnShadBalaStr", resourceCulture);
    }
    
    internal static string GetPrnShadbalGraphStr() {
        return GetResourceManager().GetString("PrnShadbalGraphStr", resourceCulture);
    }
    
    internal static string GetPrnShadBhavabalaGraphStr() {
        return GetResourceManager().GetString("PrnShadBhavabalaGraphStr", resourceCulture);
    }
    
    internal static string GetPrnShannadiHead() {
        return GetResourceManager().GetString("PrnShannadiHead", resourceCulture);
    }
    
    internal static string GetPrnShannadiNm() {
        return GetResourceManager().GetString("PrnShannadiNm", resourceCulture);
    }
    
    internal static string GetPrnShodashTableStr() {
        return GetResourceManager().GetString("PrnShodashTableStr", resourceCulture);
    }
    
    internal static string GetPrnShodashvargaStr() {
        return GetResourceManager().GetString("PrnShodashvargaStr", resourceCulture);
    }
    
    internal static string GetPrnSikkhaGuryai() {
        return GetResourceManager().GetString("PrnSikkhaGuryai", resourceCulture);
    }
    
    internal static string GetPrnSikkhaName() {
        return GetResourceManager().GetString("PrnSikkhaName", resourceCulture);
    }
    
    internal static string GetPrnStrDasha1() {
        return GetResourceManager().GetString("PrnStrDasha1", resourceCulture);
    }
    
    internal static string GetPrnStrDashaLevel() {
        return GetResourceManager().GetString("PrnStrDashaLevel", resourceCulture);
    }
    
    internal static string GetPrnStrDashaLevel1() {
        return GetResourceManager().GetString("PrnStrDashaLevel1", resourceCulture);
    }
    
    internal static string GetPrnStrDashaNameShort() {
        return GetResourceManager().GetString("PrnStrDashaNameShort", resourceCulture);
    }
    
    internal static string GetPrnSudarshan() {
        return GetResourceManager().GetString("PrnSudarshan", resourceCulture);
    }
    
    internal static string GetPrnSunRiseHeader() {
        return GetResourceManager().GetString("PrnSunRiseHeader", resourceCulture);
    }
    
    internal static string GetPrnSunRisePlaceNm() {
        return GetResourceManager().GetString("PrnSunRisePlaceNm", resourceCulture);
    }
    
    internal static string GetPrnTamilMahNm3() {
        return GetResourceManager().GetString("PrnTamilMahNm3", resourceCulture);
    }
    
    internal static string GetPrnTevaHindiStr() {
        return GetResourceManager().GetString("PrnTevaHindiStr", resourceCulture);
    }
    
    internal static string GetPrnTripapaHead() {
        return GetResourceManager().GetString("PrnTripapaHead", resourceCulture);
    }
    
    internal static string GetPrnTripapaLeftHead() {
        return GetResourceManager().GetString("PrnTripapaLeftHead", resourceCulture);
    }
    
    internal static string GetPrnUpagrahaStr() {
        return GetResourceManager().GetString("PrnUpagrahaStr", resourceCulture);
    }
    
    internal static string GetPrnVarsheshwarLeftHead() {
        return GetResourceManager().GetString("PrnVarsheshwarLeftHead", resourceCulture);
    }
    
    internal static string GetPrnVarsheshwarTopHead() {
        return GetResourceManager().GetString("PrnVarsheshwarTopHead", resourceCulture);
    }
    
    internal static string GetPrnVarshPhalHeader() {
        return GetResourceManager().GetString("PrnVarshPhalHeader", resourceCulture);
    }
    
    internal static string GetPrnVHeadStr() {
        return GetResourceManager().GetString("PrnVHeadStr", resourceCulture);
    }
    
    internal static string GetPrnVMuntha() {
        return GetResourceManager().GetString("PrnVMuntha", resourceCulture);
    }
    
    internal static string GetPrnVMunthesh() {
        return GetResourceManager().GetString("PrnVMunthesh", resourceCulture);
    }
    
    internal static string GetPrnVPlanetDegreeStr() {
        return GetResourceManager().GetString("PrnVPlanetDegreeStr", resourceCulture);
    }
    
    internal static string GetPrnVVarshesh() {
        return GetResourceManager().GetString("PrnVVarshesh", resourceCulture);
    }
    
    internal static string GetPrnVVarshLagnesh() {
        return GetResourceManager().GetString("PrnVVarshLagnesh", resourceCulture);
    }
    
    internal static string GetPrnYogaKarakas() {
        return GetResourceManager().GetString("PrnYogaKarakas", resourceCulture);
    }
    
    internal static string GetPrnYogaKarakasHeader() {
        return GetResourceManager().GetString("PrnYogaKarakasHeader", resourceCulture);
    }
    
    internal static string GetPrnYoginiDashaComment() {
        return GetResourceManager().GetString("PrnYoginiDashaComment", resourceCulture);
    }
    
    internal static string GetPYDMenu() {
        return GetResourceManager().GetString("PYDMenu", resourceCulture);
    }
    
    internal static string GetRahukaalOptNm() {
        return GetResourceManager().GetString("RahukaalOptNm", resourceCulture);
    }
    
    internal static string GetRahukaalTablesOptNum() {
        return GetResourceManager().GetString("RahukaalTablesOptNum", resourceCulture);
    }
    
    internal static string GetRasiNakForSunRetroNm() {
        return GetResourceManager().GetString("RasiNakForSunRetroNm", resourceCulture);
    }
    
    internal static string GetRasiNakRetroNm() {
        return GetResourceManager().GetString("RasiNakRetroNm", resourceCulture);
    }
    
    internal static string GetRasiNm2() {
        return GetResourceManager().GetString("RasiNm2", resourceCulture);
    }
    
    internal static string GetRatnaOptNm() {
        return GetResourceManager().GetString("RatnaOptNm", resourceCulture);
    }
    
    internal static string GetReMahadasha() {
        return GetResourceManager().GetString("ReMahadasha", resourceCulture);
    }
    
    internal static string GetRemediesOptNm() {
        return GetResourceManager().GetString("RemediesOptNm", resourceCulture);
    }
    
    internal static string GetRemHowToWearStone() {
        return GetResourceManager().GetString("RemHowToWearStone", resourceCulture);
    }
    
    internal static string GetRemSadeSati() {
        return GetResourceManager().GetString("RemSadeSati", resourceCulture);
    }
    
    internal static string GetRemSadeSatiManu() {
        return GetResourceManager().GetString("RemSadeSatiManu", resourceCulture);
    }
    
    internal static string GetRemSadeSatiShloka() {
        return GetResourceManager().GetString("RemSadeSatiShloka", resourceCulture);
    }
    
    internal static string GetRename() {
        return GetResourceManager().GetString("Rename", resourceCulture);
    }
    
    internal static string GetReportsOptNm() {
        return GetResourceManager().GetString("ReportsOptNm", resourceCulture);
    }
    
    internal static string GetResControlsNm() {
        return GetResourceManager().GetString("ResControlsNm", resourceCulture);
    }
    
    internal static string GetResearchForecastNm() {
        return GetResourceManager().GetString("ResearchForecastNm", resourceCulture);
    }
    
    internal static string GetResearchOptNm() {
        return GetResourceManager().GetString("ResearchOptNm", resourceCulture);
    }
    
    internal static string GetResNakshatraNm() {
        return GetResourceManager().GetString("ResNakshatraNm", resourceCulture);
    }
    
    internal static string GetResTransitOptNm() {
        return GetResourceManager().GetString("ResTransitOptNm", resourceCulture);
    }
    
    internal static string GetResultoptsub() {
        return GetResourceManager().GetString("Resultoptsub", resourceCulture);
    }
    
    internal static string GetResultOptsubsub() {
        return GetResourceManager().GetString("ResultOptsubsub", resourceCulture);
    }
    
    internal static string GetReTransitHouse() {
        return GetResourceManager().GetString("ReTransitHouse", resourceCulture);
    }
    
    internal static string GetReTransitOptSub() {
        return GetResourceManager().GetString("ReTransitOptSub", resourceCulture);
    }
    
    internal static string GetRetroDirectStr() {
        return GetResourceManager().GetString("RetroDirectStr", resourceCulture);
    }
    
    internal static string GetRetroDirNm() {
        return GetResourceManager().GetString("RetroDirNm", resourceCulture);
    }
    
    internal static string GetRetroTopHead() {
        return GetResourceManager().GetString("RetroTopHead", resourceCulture);
    }
    
    internal static string GetRohiniLeftHead() {
        return GetResourceManager().GetString("RohiniLeftHead", resourceCulture);
    }
    
    internal static string GetRohiniNm() {
        return GetResourceManager().GetString("RohiniNm", resourceCulture);
    }
    
    internal static string GetRohiniResidence() {
        return GetResourceManager().GetString("RohiniResidence", resourceCulture);
    }
    
    internal static string GetRudrakshOptNm() {
        return GetResourceManager().GetString("RudrakshOptNm", resourceCulture);
    }
    
    internal static string GetSadeSatiOptNm() {
        return GetResourceManager().GetString("SadeSatiOptNm", resourceCulture);
    }
    
    internal static string GetSaiLKNote() {
        return GetResourceManager().GetString("SaiLKNote", resourceCulture);
    }
    
    internal static string GetSaka() {
        return GetResourceManager().GetString("Saka", resourceCulture);
    }
    
    internal static string GetSamvat() {
        return GetResourceManager().GetString("Samvat", resourceCulture);
    }
    
    internal static string GetSamvatsarLord() {
        return GetResourceManager().GetString("SamvatsarLord", resourceCulture);
    }
    
    internal static string GetSamvatsarNm() {
        return GetResourceManager().GetString("SamvatsarNm", resourceCulture);
    }
    
    internal static string GetSamvatsarOpt1() {
        return GetResourceManager().GetString("SamvatsarOpt1", resourceCulture);
    }
    
    internal static string GetSan() {
        return GetResourceManager().GetString("San", resourceCulture);
    }
    
    internal static string GetSaptanadiTopHead() {
        return GetResourceManager().GetString("SaptanadiTopHead", resourceCulture);
    }
    
    internal static string GetSarvatoCorner() {
        return GetResourceManager().GetString("SarvatoCorner", resourceCulture);
    }
    
    internal static string GetSarvatoFifthRow() {
        return GetResourceManager().GetString("SarvatoFifthRow", resourceCulture);
    }
    
    internal static string GetSarvatoFirstRow() {
        return GetResourceManager().GetString("SarvatoFirstRow", resourceCulture);
    }
    
    internal static string GetSarvatoForthRow() {
        return GetResourceManager().GetString("SarvatoForthRow", resourceCulture);
    }
    
    internal static string GetSarvatoSecRow() {
        return GetResourceManager().GetString("SarvatoSecRow", resourceCulture);
    }
    
    internal static string GetSarvatoSeventhRow() {
        return GetResourceManager().GetString("SarvatoSeventhRow", resourceCulture);
    }
    
    internal static string GetSarvatoSixthRow() {
        return GetResourceManager().GetString("SarvatoSixthRow", resourceCulture);
    }
    
    internal static string GetSarvatoThirdRow() {
        return GetResourceManager().GetString("SarvatoThirdRow", resourceCulture);
    }
    
    internal static string GetSave() {
        return GetResourceManager().GetString("Save", resourceCulture);
    }
    
    internal static string GetScrollStr() {
        return GetResourceManager().GetString("ScrollStr", resourceCulture);
    }
    
    internal static string GetSeparator() {
        return GetResourceManager().GetString("Separator", resourceCulture);
    }
    
    internal static string GetSexNm3() {
        return GetResourceManager().GetString("SexNm3", resourceCulture);
    }
    
    internal static string GetShadbalOptNm() {
        return GetResourceManager().GetString("ShadbalOptNm", resourceCulture);
    }
    
    internal static string GetShodashvargaOptNm() {
        return GetResourceManager().GetString("ShodashvargaOptNm", resourceCulture);
    }
    
    internal static string GetSignDetailsOptNm() {
        return GetResourceManager().GetString("SignDetailsOptNm", resourceCulture);
    }
    
    internal static string GetSizeStr() {
        return GetResourceManager().GetString("SizeStr", resourceCulture);
    }
    
    internal static string GetSnakeNm() {
        return GetResourceManager().GetString("SnakeNm", resourceCulture);
    }
    
    internal static string GetStambhaNm() {
        return GetResourceManager().GetString("StambhaNm", resourceCulture);
    }
    
    internal static string GetStambhaNm1() {
        return GetResourceManager().GetString("StambhaNm1", resourceCulture);
    }
    
    internal static string GetState() {
        return GetResourceManager().GetString("State", resourceCulture);
    }
    
    internal static string GetTableLattadiDoshRuleNm() {
        return GetResourceManager().GetString("TableLattadiDoshRuleNm", resourceCulture);
    }
    
    internal static string GetTablesAstroSubMenuNm() {
        return GetResourceManager().GetString("TablesAstroSubMenuNm", resourceCulture);
    }
    
    internal static string GetTablesBadYoga() {
        return GetResourceManager().GetString("TablesBadYoga", resourceCulture);
    }
    
    internal static string GetTablesCastNm() {
        return GetResourceManager().GetString("TablesCastNm", resourceCulture);
    }
    
    internal static string GetTablesChristianFestNm() {
        return GetResourceManager().GetString("TablesChristianFestNm", resourceCulture);
    }
    
    internal static string GetTablesCristianTithiNm() {
        return GetResourceManager().GetString("TablesCristianTithiNm", resourceCulture);
    }
    
    internal static string GetTablesDateFestivals() {
        return GetResourceManager().GetString("TablesDateFestivals", resourceCulture);
    }
    
    internal static string GetTablesDateJayanti() {
        return GetResourceManager().GetString("TablesDateJayanti", resourceCulture);
    }
    
    internal static string GetTablesEkadashiNm() {
        return GetResourceManager().GetString("TablesEkadashiNm", resourceCulture);
    }
    
    internal static string GetTablesFestivalsTithi() {
        return GetResourceManager().GetString("TablesFestivalsTithi", resourceCulture);
    }
    
    internal static string GetTablesGoodYoga() {
        return GetResourceManager().GetString("TablesGoodYoga", resourceCulture);
    }
    
    internal static string GetTablesHinduParvNm() {
        return GetResourceManager().GetString("TablesHinduParvNm", resourceCulture);
    }
    
    internal static string GetTablesJainFestNm() {
        return GetResourceManager().GetString("TablesJainFestNm", resourceCulture);
    }
    
    internal static string GetTablesJayantiDates() {
        return GetResourceManager().GetString("TablesJayantiDates", resourceCulture);
    }
    
    internal static string GetTablesJewishFestNm() {
        return GetResourceManager().GetString("TablesJewishFestNm", resourceCulture);
    }
    
    internal static string GetTablesJewishTithiNm() {
        return GetResourceManager().GetString("TablesJewishTithiNm", resourceCulture);
    }
    
    internal static string GetTablesJKFestNm() {
        return GetResourceManager().GetString("TablesJKFestNm", resourceCulture);
    }
    
    internal static string GetTablesJkTithiNm() {
        return GetResourceManager().GetString("TablesJkTithiNm", resourceCulture);
    }
    
    internal static string GetTablesLKVarshphal() {
        return GetResourceManager().GetString("TablesLKVarshphal", resourceCulture);
    }
    
    internal static string GetTablesMiscFestNm() {
        return GetResourceManager().GetString("TablesMiscFestNm", resourceCulture);
    }
    
    internal static string GetTablesMiscTithiNm() {
        return GetResourceManager().GetString("TablesMiscTithiNm", resourceCulture);
    }
    
    internal static string GetTablesMonthlyFestNm() {
        return GetResourceManager().GetString("TablesMonthlyFestNm", resourceCulture);
    }
    
    internal static string GetTablesMuslimFestNm() {
        return GetResourceManager().GetString("TablesMuslimFestNm", resourceCulture);
    }
    
    internal static string GetTablesMustimTithiNm() {
        return GetResourceManager().GetString("TablesMustimTithiNm", resourceCulture);
    }
    
    internal static string GetTablesNumAlphabetNo() {
        return GetResourceManager().GetString("TablesNumAlphabetNo", resourceCulture);
    }
    
    internal static string GetTablesNumAlphabetStr() {
        return GetResourceManager().GetString("TablesNumAlphabetStr", resourceCulture);
    }
    
    internal static string GetTablesOtherYoga() {
        return GetResourceManager().GetString("TablesOtherYoga", resourceCulture);
    }
    
    internal static string GetTablesPakshaNm() {
        return GetResourceManager().GetString("TablesPakshaNm", resourceCulture);
    }
    
    internal static string GetTablesParsiFestNm() {
        return GetResourceManager().GetString("TablesParsiFestNm", resourceCulture);
    }
    
    internal static string GetTablesParsiTithiNm() {
        return GetResourceManager().GetString("TablesParsiTithiNm", resourceCulture);
    }
    
    internal static string GetTablesRemark() {
        return GetResourceManager().GetString("TablesRemark", resourceCulture);
    }
    
    internal static string GetTablesSaurFestNm() {
        return GetResourceManager().GetString("TablesSaurFestNm", resourceCulture);
    }
    
    internal static string GetTablesSaurTiyhiNm() {
        return GetResourceManager().GetString("TablesSaurTiyhiNm", resourceCulture);
    }
    
    internal static string GetTablesSikhFestDate() {
        return GetResourceManager().GetString("TablesSikhFestDate", resourceCulture);
    }
    
    internal static string GetTablesSikhFestTithi() {
        return GetResourceManager().GetString("TablesSikhFestTithi", resourceCulture);
    }
    
    internal static string GetTablesSikhParvNm() {
        return GetResourceManager().GetString("TablesSikhParvNm", resourceCulture);
    }
    
    internal static string GetTablesSubAstrologyNm() {
        return GetResourceManager().GetString("TablesSubAstrologyNm", resourceCulture);
    }
    
    internal static string GetTablesSubKpNm() {
        return GetResourceManager().GetString("TablesSubKpNm", resourceCulture);
    }
    
    internal static string GetTablesSubLalkitabNm() {
        return GetResourceManager().GetString("TablesSubLalkitabNm", resourceCulture);
    }
    
    internal static string GetTablesSubMatchingNm() {
        return GetResourceManager().GetString("TablesSubMatchingNm", resourceCulture);
    }
    
    internal static string GetTablesSubMuhurtNm() {
        return GetResourceManager().GetString("TablesSubMuhurtNm", resourceCulture);
    }
    
    internal static string GetTablesSubNumerologyNm() {
        return GetResourceManager().GetString("TablesSubNumerologyNm", resourceCulture);
    }
    
    internal static string GetTablesSubPanchangNm() {
        return GetResourceManager().GetString("TablesSubPanchangNm", resourceCulture);
    }
    
    internal static string GetTablesSubVarshphalNm() {
        return GetResourceManager().GetString("TablesSubVarshphalNm", resourceCulture);
    }
    
    internal static string GetTablesTithiFestivals() {
        return GetResourceManager().GetString("TablesTithiFestivals", resourceCulture);
    }
    
    internal static string GetTablesTithiJayanti() {
        return GetResourceManager().GetString("TablesTithiJayanti", resourceCulture);
    }
    
    internal static string GetAmsaAndD12Bala() {
        return GetResourceManager().GetString("tAmsa&D12Bala", resourceCulture);
    }
    
    internal static string GetAngularDistance() {
        return GetResourceManager().GetString("tAngularDistance", resourceCulture);
    }
    
    internal static string GetAspects() {
        return GetResourceManager().GetString("tAspects", resourceCulture);
    }
    
    internal static string GetAstakvarga() {
        return GetResourceManager().GetString("tAstakvarga", resourceCulture);
    }
    
    internal static string GetAstakvargaShodya() {
        return GetResourceManager().GetString("tAstakvargaShodya", resourceCulture);
    }
    
    internal static string GetAvasta() {
        return GetResourceManager().GetString("tAvasta", resourceCulture);
    }
    
    internal static string GetBhavabala() {
        return GetResourceManager().GetString("tBhavabala", resourceCulture);
    }
    
    internal static string GetBhavaChalitDegree() {
        return GetResourceManager().GetString("tBhavaChalitDegree", resourceCulture);
    }
    
    internal static string GetCombustion() {
        return GetResourceManager().GetString("tCombustion", resourceCulture);
    }
    
    internal static string GetDasha() {
        return GetResourceManager().GetString("tDasha", resourceCulture);
    }
    
    internal static string GetEphemerisAll() {
        return GetResourceManager().GetString("tEphemerisAll", resourceCulture);
    }
    
    internal static string GetEphemerisOthers() {
        return GetResourceManager().GetString("tEphemerisOthers", resourceCulture);
    }
    
    internal static string GetTevaAvakhadaOptNm() {
        return GetResourceManager().GetString("TevaAvakhadaOptNm", resourceCulture);
    }
    
    internal static string GetTevaCommonStr() {
        return GetResourceManager().GetString("TevaCommonStr", resourceCulture);
    }
    
    internal static string GetTevaOptNm() {
        return GetResourceManager().GetString("TevaOptNm", resourceCulture);
    }
    
    internal static string GetForce() {
        return GetResourceManager().GetString("tForce", resourceCulture);
    }
    
    internal static string GetFriendship() {
        return GetResourceManager().GetString("tFriendship", resourceCulture);
    }
    
    internal static string GetFriendship3() {
        return GetResourceManager().GetString("tFriendship3", resourceCulture);
    }
    
    internal static string GetHarshBalaTable() {
        return GetResourceManager().GetString("tHarshBala", resourceCulture);
    }
    
    internal static string GetHouseSignificators() {
        return GetResourceManager().GetString("tHouseSignificators", resourceCulture);
    }
    
    internal static string GetTime() {
        return GetResourceManager().GetString("Time", resourceCulture);
    }
    
    internal static string GetTimeControlStr() {
        return GetResourceManager().GetString("TimeControlStr", resourceCulture);
    }
    
    internal static string GetTimeCorrection() {
        return GetResourceManager().GetString("TimeCorrection", resourceCulture);
    }
    
    internal static string GetTimeToolStr() {
        return GetResourceManager().GetString("TimeToolStr", resourceCulture);
    }
    
    internal static string GetIshtaphal() {
        return GetResourceManager().GetString("tIshtaphal", resourceCulture);
    }
    
    internal static string GetTithi() {
        return GetResourceManager().GetString("Tithi", resourceCulture);
    }
    
    internal static string GetKarak() {
        return GetResourceManager().GetString("tKarak", resourceCulture);
    }
    
    internal static string GetKPOccupants() {
        return GetResourceManager().GetString("tKPOccupants", resourceCulture);
    }
    
    internal static string GetKPSignDetail() {
        return GetResourceManager().GetString("tKPSignDetail", resourceCulture);
    }
    
    internal static string GetKPSignStarLord() {
        return GetResourceManager().GetString("tKPSignStarLord", resourceCulture);
    }
    
    internal static string GetKPStar() {
        return GetResourceManager().GetString("tKPStar", resourceCulture);
    }
    
    internal static string GetKPSub() {
        return GetResourceManager().GetString("tKPSub", resourceCulture);
    }
    
    internal static string GetKPTable() {
        return GetResourceManager().GetString("tKPTable", resourceCulture);
    }
    
    internal static string GetLalKitabTeva() {
        return GetResourceManager().GetString("tLalKitabTeva", resourceCulture);
    }
    
    internal static string GetLatDistSpeed() {
        return GetResourceManager().GetString("tLatDistSpeed", resourceCulture);
    }
    
    internal static string GetLKFriendship() {
        return GetResourceManager().GetString("tLKFriendship", resourceCulture);
    }
    
    internal static string GetLKGrahaAndRashiPhal() {
        return GetResourceManager().GetString("tLKGraha&RashiPhal", resourceCulture);
    }
    
    internal static string GetLKHousePosition() {
        return GetResourceManager().GetString("tLKHousePosition", resourceCulture);
    }
    
    internal static string GetLKHouseStatus() {
        return GetResourceManager().GetString("tLKHouseStatus", resourceCulture);
    }
    
    internal static string GetLKPlanetDegree() {
        return GetResourceManager().GetString("tLKPlanetDegree", resourceCulture);
    }
    
    internal static string GetLKPlanetPosition() {
        return GetResourceManager().GetString("tLKPlanetPosition", resourceCulture);
    }
    
    internal static string GetLKVarshHouse() {
        return GetResourceManager().GetString("tLKVarshHouse", resourceCulture);
    }
    
    internal static string GetMatching() {
        return GetResourceManager().GetString("tMatching", resourceCulture);
    }
    
    internal static string GetOptionNm() {
        return GetResourceManager().GetString("tOptionNm", resourceCulture);
    }
    
    internal static string GetPanchangKaran() {
        return GetResourceManager().GetString("tPanchangKaran", resourceCulture);
    }
    
    internal static string GetPanchangMoonRise() {
        return GetResourceManager().GetString("tPanchangMoonRise", resourceCulture);
    }
    
    internal static string GetPanchangNakshatra() {
        return GetResourceManager().GetString("tPanchangNakshatra", resourceCulture);
    }
    
    internal static string GetPanchangRasi() {
        return GetResourceManager().GetString("tPanchangRasi", resourceCulture);
    }
    
    internal static string GetPanchangSunNakshatra() {
        return GetResourceManager().GetString("tPanchangSunNakshatra", resourceCulture);
    }
    
    internal static string GetPanchangSunRasi() {
        return GetResourceManager().GetString("tPanchangSunRasi", resourceCulture);
    }
    
    internal static string GetPanchangSunRise() {
        return GetResourceManager().GetString("tPanchangSunRise", resourceCulture);
    }
    
    internal static string GetPanchangTithi() {
        return GetResourceManager().GetString("tPanchangTithi", resourceCulture);
    }
    
    internal static string GetPanchangYoga() {
        return GetResourceManager().GetString("tPanchangYoga", resourceCulture);
    }
    
    internal static string GetPanchAscSidTable() {
        return GetResourceManager().GetString("tPanchAscSidTable", resourceCulture);
    }
    
    internal static string GetPanchHouseTables() {
        return GetResourceManager().GetString("tPanchHouseTables", resourceCulture);
    }
    
    internal static string GetPanchKaranSubSub0() {
        return GetResourceManager().GetString("tPanchKaranSubSub0", resourceCulture);
    }
    
    internal static string GetPanchKaranSubSub1And2() {
        return GetResourceManager().GetString("tPanchKaranSubSub1&2", resourceCulture);
    }
    
    internal static string GetPanchNakshatraTable() {
        return GetResourceManager().GetString("tPanchNakshatraTable", resourceCulture);
    }
    
    internal static string GetPanchNumerologyTableSubSub2() {
        return GetResourceManager().GetString("tPanchNumerologyTableSubSub2", resourceCulture);
    }
    
    internal static string GetPanchNumerologyTableSubSub3to6() {
        return GetResourceManager().GetString("tPanchNumerologyTableSubSub3to6", resourceCulture);
    }
    
    internal static string GetPanchPlanetTableExalted() {
        return GetResourceManager().GetString("tPanchPlanetTableExalted", resourceCulture);
    }
    
    internal static string GetPanchPlanetTableFriend() {
        return GetResourceManager().GetString("tPanchPlanetTableFriend", resourceCulture);
    }
    
    internal static string GetPanchPlanetTableGems() {
        return GetResourceManager().GetString("tPanchPlanetTableGems", resourceCulture);
    }
    
    internal static string GetPanchRasiTables() {
        return GetResourceManager().GetString("tPanchRasiTables", resourceCulture);
    }
    
    internal static string GetPanchSarvarsidhiYoga() {
        return GetResourceManager().GetString("tPanchSarvarsidhiYoga", resourceCulture);
    }
    
    internal static string GetPanchvargeeyaBalaTable() {
        return GetResourceManager().GetString("tPanchvargeeyaBala", resourceCulture);
    }
    
    internal static string GetPanchYogaTable() {
        return GetResourceManager().GetString("tPanchYogaTable", resourceCulture);
    }
    
    internal static string GetPlanetCuspAndSub() {
        return GetResourceManager().GetString("tPlanetCusp&Sub", resourceCulture);
    }
    
    internal static string GetPlanetDegree() {
        return GetResourceManager().GetString("tPlanetDegree", resourceCulture);
    }
    
    internal static string GetPlanetSignificators() {
        return GetResourceManager().GetString("tPlanetSignificators", resourceCulture);
    }
    
    internal static string GetPlanetSub() {
        return GetResourceManager().GetString("tPlanetSub", resourceCulture);
    }
    
    internal static string GetPranpada() {
        return GetResourceManager().GetString("tPranpada", resourceCulture);
    }
    
    internal static string GetPrintDashaRemedies() {
        return GetResourceManager().GetString("tPrintDashaRemedies", resourceCulture);
    }
    
    internal static string GetRADeclination() {
        return GetResourceManager().GetString("tRADeclination", resourceCulture);
    }
    
    internal static string GetRahuKaalTable() {
        return GetResourceManager().GetString("tRahuKaal", resourceCulture);
    }
    
    internal static string GetTransitAsMenu() {
        return GetResourceManager().GetString("TransitAsMenu", resourceCulture);
    }
    
    internal static string GetTransitChartOptNm() {
        return GetResourceManager().GetString("TransitChartOptNm", resourceCulture);
    }
    
    internal static string GetTransitHeadings() {
        return GetResourceManager().GetString("TransitHeadings", resourceCulture);
    }
    
    internal static string GetTransitJuMenu() {
        return GetResourceManager().GetString("TransitJuMenu", resourceCulture);
    }
    
    internal static string GetTransitKeMenu() {
        return GetResourceManager().GetString("TransitKeMenu", resourceCulture);
    }
    
    internal static string GetTransitMaMenu() {
        return GetResourceManager().GetString("TransitMaMenu", resourceCulture);
    }
    
    internal static string GetTransitMeMenu() {
        return GetResourceManager().GetString("TransitMeMenu", resourceCulture);
    }
    
    internal static string GetTransitMoMenu() {
        return GetResourceManager().GetString("TransitMoMenu", resourceCulture);
    }
    
    internal static string GetTransitOptNm() {
        return GetResourceManager().GetString("TransitOptNm", resourceCulture);
    }
    
    internal static string GetTransitPlnNm() {
        return GetResourceManager().GetString("TransitPlnNm", resourceCulture);
    }
    
    internal static string GetTransitPlnPlnMenu() {
        return GetResourceManager().GetString("TransitPlnPlnMenu", resourceCulture);
    }
    
    internal static string GetTransitRaMenu() {
        return GetResourceManager().GetString("TransitRaMenu", resourceCulture);
    }
    
    internal static string GetTransitSaMenu() {
        return GetResourceManager().GetString("TransitSaMenu", resourceCulture);
    }
    
    internal static string GetTransitSuMenu() {
        return GetResourceManager().GetString("TransitSuMenu", resourceCulture);
    }
    
    internal static string GetTransitVeMenu() {
        return GetResourceManager().GetString("TransitVeMenu", resourceCulture);
    }
    
    internal static string GetRashmi() {
        return GetResourceManager().GetString("tRashmi", resourceCulture);
    }
    
    internal static string GetTrComment() {
        return GetResourceManager().GetString("TrComment", resourceCulture);
    }
    
    internal static string GetRemContradictory() {
        return GetResourceManager().GetString("tRemContradictory", resourceCulture);
    }
    
    internal static string GetRemItems() {
        return GetResourceManager().GetString("tRemItems", resourceCulture);
    }
    
    internal static string GetRemMantra() {
        return GetResourceManager().GetString("tRemMantra", resourceCulture);
    }
    
    internal static string GetRemStoneFinger() {
        return GetResourceManager().GetString("tRemStoneFinger", resourceCulture);
    }
    
    internal static string GetRemStoneNakshatra() {
        return GetResourceManager().GetString("tRemStoneNakshatra", resourceCulture);
    }
    
    internal static string GetTrinadiTopHead() {
        return GetResourceManager().GetString("TrinadiTopHead", resourceCulture);
    }
    
    internal static string GetTrueFalseStr() {
        return GetResourceManager().GetString("TrueFalseStr", resourceCulture);
    }
    
    internal static string GetSadesatiTable() {
        return GetResourceManager().GetString("tSadesati", resourceCulture);
    }
    
    internal static string GetSaham() {
        return GetResourceManager().GetString("tSaham", resourceCulture);
    }
    
    internal static string GetSaptavargaAndShodashvargaTable() {
        return GetResourceManager().GetString("tSaptavarga&ShodashvargaTable", resourceCulture);
    }
    
    internal static string GetUpgraha() {
        return GetResourceManager().GetString("tUpgraha", resourceCulture);
    }
    
    internal static string GetVargaAndVimsopaka() {
        return GetResourceManager().GetString("tVarga&Vimsopaka", resourceCulture);
    }
    
    internal static string GetVarsheshwar() {
        return GetResourceManager().GetString("tVarsheshwar", resourceCulture);
    }
    
    internal static string GetYoga() {
        return GetResourceManager().GetString("tYoga", resourceCulture);
    }
    
    internal static string GetYogaKarka() {
        return GetResourceManager().GetString("tYogaKarka", resourceCulture);
    }
    
    internal static string GetVargaAlphabetNm() {
        return GetResourceManager().GetString("VargaAlphabetNm", resourceCulture);
    }
    
    internal static string GetVargaOptSubNm() {
        return GetResourceManager().GetString("VargaOptSubNm", resourceCulture);
    }
    
    internal static string GetVargaTableNm() {
        return GetResourceManager().GetString("VargaTableNm", resourceCulture);
    }
    
    internal static string GetVarshphalOptNm() {
        return GetResourceManager().GetString("VarshphalOptNm", resourceCulture);
    }
    
    internal static string GetVarshYogaStr() {
        return GetResourceManager().GetString("VarshYogaStr", resourceCulture);
    }
    
    internal static string GetVPBalaOptNm() {
        return GetResourceManager().GetString("VPBalaOptNm", resourceCulture);
    }
    
    internal static string GetVPChartsOptNm() {
        return GetResourceManager().GetString("VPChartsOptNm", resourceCulture);
    }
    
    internal static string GetVPDashaOptNm() {
        return GetResourceManager().GetString("VPDashaOptNm", resourceCulture);
    }
    
    internal static string GetVPDegreesOptNm() {
        return GetResourceManager().GetString("VPDegreesOptNm", resourceCulture);
    }
    
    internal static string GetVPPredictionsOptNm() {
        return GetResourceManager().GetString("VPPredictionsOptNm", resourceCulture);
    }
    
    internal static string GetVPYogaDetail1() {
        return GetResourceManager().GetString("VPYogaDetail1", resourceCulture);
    }
    
    internal static string GetVPYogaDetail10() {
        return GetResourceManager().GetString("VPYogaDetail10", resourceCulture);
    }
    
    internal static string GetVPYogaDetail11() {
        return GetResourceManager().GetString("VPYogaDetail11", resourceCulture);
    }
    
    internal static string GetVPYogaDetail12() {
        return GetResourceManager().GetString("VPYogaDetail12", resourceCulture);
    }
    
    internal static string GetVPYogaDetail13() {
        return GetResourceManager().GetString("VPYogaDetail13", resourceCulture);
    }
    
    internal static string GetVPYogaDetail14() {
        return GetResourceManager().GetString("VPYogaDetail14", resourceCulture);
    }
    
    internal static string GetVPYogaDetail15() {
        return GetResourceManager().GetString("VPYogaDetail15", resourceCulture);
    }
    
    internal static string GetVPYogaDetail16() {
        return GetResourceManager().GetString("VPYogaDetail16", resourceCulture);
    }
    
    internal static string GetVPYogaDetail17() {
        return GetResourceManager().GetString("VPYogaDetail17", resourceCulture);
    }
    
    internal static string GetVPYogaDetail2() {
        return GetResourceManager().GetString("VPYogaDetail2", resourceCulture);
    }
    
    internal static string GetVPYogaDetail3() {
        return GetResourceManager().GetString("VPYogaDetail3", resourceCulture);
    }
    
    internal static string GetVPYogaDetail4() {
        return GetResourceManager().GetString("VPYogaDetail4", resourceCulture);
    }
    
    internal static string GetVPYogaDetail5() {
        return GetResourceManager().GetString("VPYogaDetail5", resourceCulture);
    }
    
    internal static string GetVPYogaDetail6() {
        return GetResourceManager().GetString("VPYogaDetail6", resourceCulture);
    }
    
    internal static string GetVPYogaDetail7() {
        return GetResourceManager().GetString("VPYogaDetail7", resourceCulture);
    }
    
    internal static string GetVPYogaDetail8() {
        return GetResourceManager().GetString("VPYogaDetail8", resourceCulture);
    }
    
    internal static string GetVPYogaDetail9() {
        return GetResourceManager().GetString("VPYogaDetail9", resourceCulture);
    }
    
    internal static string GetWeekNoStr() {
        return GetResourceManager().GetString("WeekNoStr", resourceCulture);
    }
    
    internal static string GetYear1() {
        return GetResourceManager().GetString("Year1", resourceCulture);
    }
    
    internal static string GetYogaKarakasOptNm() {
        return GetResourceManager().GetString("YogaKarakasOptNm", resourceCulture);
    }
    
    internal static string GetYogaNm2() {
        return GetResourceManager().GetString("YogaNm2", resourceCulture);
    }
    
    internal static string GetZone() {
        return GetResourceManager().GetString("Zone", resourceCulture);
    }
}
