/*
 * Produces two property requests for a single well head: its active flag and a pressure. The
 * pressure is written to the well stream outlet and reported as well-head pressure or line
 * pressure, depending on the outlet equipment.
 */
using Velroren.Production.Engineering.Model.Cloud.ProductionData;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData.DomainObjects
{
    public class WellProductionData : BasePropertyGenerator
    {
        public const string TypeName = "well";
        public const string WellHeadPressure = "WellHeadPressure";
        public const string LinePressure = "PLine";

        public WellProductionData(ProductionDataCoordinator idProvider) : base(idProvider)
        {
            _measurementsMap["Pressure"] = "Pressure";
            // The pressure display path is the wellstream-outlet validation name followed by
            // "\Pressure".
            _propertyPathMap["Pressure"] = CoreResourceStrings.Validation_Well_SurfaceEquipment_WellstreamOutlet + "\\Pressure";
            _propertyPathMap["IsActive"] = "Active";
        }

        public override IEnumerable<ProductionDataPropertyRequest> GetProperties(WellHead well)
        {
            // The "Active" property is applied to the well's IsActive value as a boolean.
            var activeReq = new ProductionDataPropertyRequest((o, t) => SetBooleanValue(t, well, "IsActive", well.Name, o))
            { Id = well.Id, Equipment = well.Name, Type = TypeName, Property = "Active", DisplayName = _propertyPathMap["IsActive"] };
            yield return activeReq;
            var src = well.WellStreamOutlet;
            var propName = LinePressure;
            // With no outlet equipment, or with the well as its own outlet, the pressure is
            // reported as WellHeadPressure instead of PLine.
            if (well.WellOutletEquipment == null || well.WellOutletEquipment == well)
            {
                propName = WellHeadPressure;
            }

            // The value goes to the stream outlet captured in src, while the request is identified
            // by the well's Id and Name.
            var pressureReq = new ProductionDataPropertyRequest((o, t) => SetDoubleValue(t, src, "Pressure", well.Name, o))
            { Id = well.Id, Equipment = well.Name, Type = TypeName, Property = propName, DisplayName = _propertyPathMap["Pressure"] };
            yield return pressureReq;

        }

    }
}
