namespace Velroren.Production.Ofm.Api.Internals
{
    /// <summary>
    /// Values are explicit and differ from CategoryType: Category is 2 here but 4 there, and
    /// FilterArchive is 20 versus 5. Casting between the two enums mismatches.
    /// </summary>
    internal enum WorkspaceItemType
    {
        None = 0,

        Completion = 1,

        Category = 2,
        
        CategoryValue = 3,
        
        Entity = 4,
        
        Variable = 5,
        
        Wellbore = 6,
        
        PatternSet = 7,
        
        Pattern = 8,
        
        Forecast = 9,

        ForecastCase = 10,

        ForecastPhase = 11,
        
        Deviation = 12,

        Unit = 13,
        
        Multiplier = 14,

        Color = 15,

        Annotation = 16,

        AnnotationType = 17,

        AnnotationPriority = 18,

        AnnotationStatus = 19,

        FilterArchive = 20,

        GlobalSettings = 21
    }
}
