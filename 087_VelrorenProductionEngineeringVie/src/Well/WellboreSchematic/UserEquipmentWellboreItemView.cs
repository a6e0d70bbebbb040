namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    using System.Windows;
    using System.Windows.Media;
    using Velroren.Ocean.UI.WellboreSchematic;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using Velroren.Production.Engineering.Model.StandardDomain;

    /// <summary>
    /// Wellbore schematic item for user equipment.
    /// </summary>
    public class UserEquipmentWellboreItemView : ExtendedGenericDownholeItem
    {
        private readonly UserEquipmentEntryPoint _userEquipmentEntryPoint;
        private readonly UserEquipmentType _userEquipmentType;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserEquipmentWellboreItemView" /> class.
        /// </summary>
        /// <param name="userEquipmentEntryPoint">The user equipment entry point.</param>
        /// <param name="userEquipmentType">Type of the user equipment.</param>
        /// <param name="active">if set to <c>true</c> [active].</param>
        public UserEquipmentWellboreItemView(
            UserEquipmentEntryPoint userEquipmentEntryPoint,
            UserEquipmentType userEquipmentType,
            bool active = true)
            : this(userEquipmentType, active)
        {
            // This stays null when the two-argument constructor is used, and it is then passed on
            // as null to CreateUserEquipment.
            this._userEquipmentEntryPoint = userEquipmentEntryPoint;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserEquipmentWellboreItemView" /> class.
        /// </summary>
        /// <param name="userEquipmentType">Type of the user equipment.</param>
        /// <param name="active">if set to <c>true</c> [active].</param>
        public UserEquipmentWellboreItemView(UserEquipmentType userEquipmentType, bool active = true)
        {
            this._userEquipmentType = userEquipmentType;

            this.VerticalAlignment = VerticalAlignment.Top;

            this.DockVolumeType = DockVolumeType.Tail;

            this.ShapeName = "CT Pump ";
            this.StencilName = "Submersible Pumps";
            // The lookup reads both names, so they must be set first. The shape name is kept
            // exactly as written, including the trailing space.
            this.Shape = this.GetShapeFromStencilNameAndShapeName();

            if (!active)
            {
                // Inactive items are shown in red. Active items keep the default background.
                this.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
            }
        }

        /// <summary>
        /// Attempts to dock.
        /// </summary>
        protected override void TryDocking()
        {
            // The tail-pipe small-icon docking applies only to ChokeOrturator on an advanced
            // wellhead. The concentric-tubing branch applies to every type.
            if (this.WellHead != null && this.WellHead.IsAdvancedType()
                && WellboreItemsHelper.IsPointInTailPipe(this, this.DragReferencePoint)
                && this._userEquipmentType == UserEquipmentType.ChokeOrturator)
            {
                WellboreItemsHelper.SetItemAsSmallIcon(this);
                WellboreItemsHelper.SetTubularString(this);
            }
            else if (this.IsConcentricTubing
                     && new ConcentricTubingTubularInfo(this).IsPointBetweenOuterAndInner(
                         this.Wellbore, this.DragReferencePoint))
            {
                WellboreItemsHelper.SetItemAsSmallIcon(this);
                WellboreItemsHelper.SetTubularString(this);
            }
            else
            {
                base.TryDocking();
            }
        }

        /// <summary>
        /// Gets a value indicating whether [should be skewed].
        /// </summary>
        /// <remarks>
        /// Set by default to `false`. When you move the vertical item with the following property set to true you have to manage alone the skewing.
        /// </remarks>
        /// <value>
        /// <c>true</c> if [should be skewed]; otherwise, <c>false</c>.
        /// </value>
        //// ReSharper disable once MemberCanBeProtected.Global
        public override bool ShouldBeSkewed
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the well string item.
        /// </summary>
        /// <param name="wellString">The well string.</param>
        /// <returns>Gets the created item</returns>
        public override ModelItem CreateWellStringItem(WellString wellString)
        {
            ModelItem ch;

            // The record is created inside one transaction, and Commit is reached only if creation
            // does not throw.
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                ch = wellString.CreateUserEquipment(this._userEquipmentEntryPoint, this._userEquipmentType, this.TopDepth);
                transaction.Commit();
            }

            return ch;
        }

        /// <summary>
        /// Determines whether this instance can create item the specified well string.
        /// </summary>
        /// <param name="wellString">The well string.</param>
        /// <returns>true if can create item</returns>
        public override bool CanCreateItem(WellString wellString)
        {
            // Null strings, strings without a borehole and non-tubing strings are rejected before
            // any depth check.
            if (wellString == null || wellString.Borehole == null || !wellString.IsTubingString)
            {
                return false;
            }

            switch (this._userEquipmentType)
            {
                case UserEquipmentType.ChokeOrturator:
                    // When the depth lies within both concentric strings, only the inner string
                    // accepts the item. Otherwise the depth may equal, but not exceed, the
                    // tubing-only total length.
                    if (wellString.IsConcentricTubing
                        && new WellStringLengthHelper(wellString.Borehole).IsDepthWithinBothTubing(this.TopDepth))
                    {
                        // only the inner string path is populated on the drawing;
                        return wellString.IsInnerString;
                    }

                    return this.TopDepth <= wellString.CalcTotalLengthTubingOnly();
                case UserEquipmentType.EspProxy:
                    Borehole.TubingBottomGap tubingBottomGap = wellString.Borehole.GetTubingBottomGap();
                    // && binds tighter than ||, so placement is allowed when there is no tubing
                    // bottom gap, or when the depth is not strictly inside the gap and no deeper
                    // than MaxTubingSectionDepth. A depth exactly on the gap's start or end counts
                    // as outside.
                    return tubingBottomGap == null || !tubingBottomGap.GapRange.IsWithinExcludingStartEnd(this.TopDepth)
                                                   && this.TopDepth <= tubingBottomGap.MaxTubingSectionDepth;
            }

            // Equipment types other than the two above can never be placed.
            return false;
        }
    }
}
