internal unsafe partial class CWellSurveysLayer
{
    /// <summary>
    /// Both layer names are static, so each constructor call resets them for every instance.
    /// </summary>
    public static string LayerName = null;
    public static string FadedLayerName = null;
    /// <summary>
    /// These factors scale each survey station's X and Y offsets before the surface longitude and
    /// latitude are added, giving map positions in the surface coordinates' units.
    /// </summary>
    private static double m_dXConversionFactor;
    private static double m_dYConversionFactor;
    private Velroren.Production.Gis.Data.Field m_shapeField;
    private Velroren.Production.Gis.Data.Field m_nameField;
    private CGisView* m_GisView;
    // Constructor
    public CWellSurveysLayer(CGisView* view)
    {
        m_GisView = view;
        LayerName = "WellSurveysLayer";	// Layer name cannot be 'Survey', otherwise shapes might disappear when rendering.
        FadedLayerName = "FadedSurveysLayer";
    }

    // Creates a shape record for a well, ready for drawing in open spaces
    unsafe private Velroren.Production.Gis.Data.ShapeRecord SurveyShapeRecordAtEndPoints(CCompletionItem* pCompletion, double dSurfaceLongitude, double dSurfaceLatitude)
    {
        Velroren.Production.Gis.Shape.PolyLine polyline = new Velroren.Production.Gis.Shape.PolyLine();
        // The station comes from the entity store's current survey record, not from pCompletion,
        // so that well's survey must already be loaded there.
        _snDEV_SURVEY* ptSurf = CEntities.GetEntities()->m_pRecordPro->m_pSurvey;
        double dX = m_dXConversionFactor * ptSurf->X + dSurfaceLongitude;
        double dY = m_dYConversionFactor * ptSurf->Y + dSurfaceLatitude;
        polyline.AddPoint(new Velroren.Production.Gis.Shape.Point(dX, dY));

        // The byte offset points at the last station: with nSurvey = 5 it skips 4 records, so the
        // polyline is one straight segment from the first station to the last.
        int nOffset = (CEntities.GetEntities()->m_pRecordPro->nSurvey - 1) * sizeof(_snDEV_SURVEY);
        _snDEV_SURVEY* pSvy = (_snDEV_SURVEY*)((byte*)CEntities.GetEntities()->m_pRecordPro->m_pSurvey + nOffset);
        dX = m_dXConversionFactor * pSvy->X + dSurfaceLongitude;
        dY = m_dYConversionFactor * pSvy->Y + dSurfaceLatitude;
        polyline.AddPoint(new Velroren.Production.Gis.Shape.Point(dX, dY));

        return CompleteShapeRecord(polyline, pCompletion);
    }

    // Creates a shape record for a well, ready for drawing in open spaces
    unsafe private Velroren.Production.Gis.Data.ShapeRecord SurveyShapeRecordForRange(CCompletionItem* pCompletion, double dSurfaceLongitude, double dSurfaceLatitude, double minMd, double maxMd)
    {
        Velroren.Production.Gis.Shape.PolyLine polyline = new Velroren.Production.Gis.Shape.PolyLine();

        // Stations are walked in array order, so the points follow the stored survey sequence.
        for (int i = 0; i < CEntities.GetEntities()->m_pRecordPro->nSurvey; ++i)
        {
            // The range is inclusive at both ends: with minMd 100 and maxMd 200, Z values of 100
            // and 200 are kept and 250 is dropped. If no station falls in range, an empty polyline
            // is still passed on.
            if (CEntities.GetEntities()->m_pRecordPro->m_pSurvey[i].Z >= minMd &&
                CEntities.GetEntities()->m_pRecordPro->m_pSurvey[i].Z <= maxMd)
            {
                _snDEV_SURVEY* ptSvy = CEntities.GetEntities()->m_pRecordPro->m_pSurvey + i;
                double dX = m_dXConversionFactor * ptSvy->X + dSurfaceLongitude;
                double dY = m_dYConversionFactor * ptSvy->Y + dSurfaceLatitude;
                polyline.AddPoint(new Velroren.Production.Gis.Shape.Point(dX, dY));
            }
        }

        return CompleteShapeRecord(polyline, pCompletion);
    }

    // Creates a shape record for a well, ready for drawing in open spaces
    unsafe private Velroren.Production.Gis.Data.ShapeRecord CompleteSurveyShapeRecord(CCompletionItem* pCompletion, double dSurfaceLongitude, double dSurfaceLatitude)
    {
        // Using double.MinValue and double.MaxValue as bounds admits every finite Z, so all
        // stations are included.
        return SurveyShapeRecordForRange(pCompletion, dSurfaceLongitude, dSurfaceLatitude, double.MinValue, double.MaxValue);
    }

    // Calls the API to get the list of completions
    unsafe private CCompletionItems* Completions(bool flag)
    {
        // A flag of true picks the list in use (Filtered_Completions while criteria filtering is
        // on, otherwise Completions). A flag of false picks the other one: with CriteriaFiltered =
        // 1 and flag false, Completions is returned.
        int nCriteriaFiltered = ((CMap*)CMap.GetMap())->CriteriaFiltered;
        if (true == flag)
        {
            if (0 != nCriteriaFiltered)
            {
                return CEntities.GetEntities()->Filtered_Completions;
            }
            else
            {
                return CEntities.GetEntities()->Completions;
            }
        }
        else
        {
            if (0 == nCriteriaFiltered)
            {
                return CEntities.GetEntities()->Filtered_Completions;
            }
            else
            {
                return CEntities.GetEntities()->Completions;
            }
        }
    }
}
