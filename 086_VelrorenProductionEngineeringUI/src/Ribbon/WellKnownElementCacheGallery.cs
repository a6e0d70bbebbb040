/*
 * Builds and owns the single ribbon gallery for user equipment, registers it for disposal and
 * hands it out for the UserEquipment key.
 */
using System;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.UI.Ribbon
{
	internal class WellKnownElementCacheGallery : WellKnownElementCacheCollection, System.IDisposable
	{  
		public WellKnownElementCacheGallery()
		{
			// A pack URI resolved in the Velroren.Production.Engineering.Desktop assembly, not in
			// this one.
			const string eqpTemplateURI = "/Velroren.Production.Engineering.Desktop;component/DataTemplates.xaml";

			// The gallery receives the template URI above and ButtonDefinition as its item type,
			// with false where the equipment buttons pass true.
			_userEquipment = RegisterContent(new SynchronizedGalleryDefinition(CoreStrings.EquipmentDataType_UserEquipment, eqpTemplateURI, typeof(ButtonDefinition), ImageKey.UserSurfaceEquipment,
				CoreStrings.EquipmentDataType_UserEquipment_Tooltip, false, Velroren.Production.Engineering.UI.Ribbon.ButtonSize.Large));
			_userEquipment.KeyTipAccessText = @"Q";
			_userEquipment.ItemMinWidth = 110d;
		}

		public SynchronizedGalleryDefinition GetElement(WellKnownGallery wellKnownGallery)
		{
			if (wellKnownGallery == WellKnownGallery.UserEquipment)
			{
				return _userEquipment;
			}
			// Any other WellKnownGallery value throws ApplicationException, unlike the
			// ArgumentException the button cache throws.
			throw new System.ApplicationException("Could not found");
		}

		public void Dispose()
		{
			UnregisterContent();
		}

		private readonly SynchronizedGalleryDefinition _userEquipment;
	}
}
