/*
 * Database-first entity for a DesignPro housing row. Its HousingGrip navigation is filled only
 * when included, because DesignProEntities turns off proxy creation and so loads nothing lazily.
 */
namespace Velroren.Production.Engineering.Catalogs.DesignPro
{
    public class Housing
    {
        public int    HousingID        { get; set; }
        public int    GripID           { get; set; }
        public string HousingName      { get; set; }
        public int    NoStages         { get; set; }
        public double Length           { get; set; }
        public double OD               { get; set; }   //OD
        public bool   IntegralIntake   { get; set; }
        public double? Weight          { get; set; }
        public int? AppMode            { get; set; }
        public bool? Obsolete          { get; set; }
        public virtual HousingGrip HousingGrip { get; set; }
    }
}
