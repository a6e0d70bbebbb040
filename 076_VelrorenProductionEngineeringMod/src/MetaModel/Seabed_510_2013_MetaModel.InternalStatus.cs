/*
 * Builds the metadata description of the internal_status entity and registers it in this model.
 * The single method creates an Entity based on the device_base entity and gives it a list of
 * optional, read-only series attributes. It then defines a primary key and seven foreign keys by
 * looking attributes up by name, and passes on device_base's relationships. Last, it adds the
 * entity under the name internal_status. The order matters: keys can only resolve attributes once
 * SetAttributes has run, and registration happens only after everything else is set.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Reads device_base through GetEntity three times: as the parent in the constructor, as
        /// the source of inherited attributes, and as the source of inherited relationships.
        /// device_base therefore has to be added to this model before this method is called. The
        /// method returns nothing, and its only lasting effect is the AddEntity call at the end, so
        /// calling it twice would attempt a second registration under the same name.
        /// </summary>
        private void InitializeEntity_Seabed_510_2013()
        {
            // The entity gets this model as owner, internal_status as its name and device_base as
            // its base entity. The four values in the Basic Settings region (false, an empty
            // string, EntityModifier.FINAL and EntityScope.META) are passed by position. Their
            // meaning comes from the Entity constructor's parameter order, so reordering or
            // removing one shifts every later argument.
            var entity = new Entity(this,
                "internal_status",
                GetEntity("device_base"),
                #region Basic Settings

                false,
                "",
                EntityModifier.FINAL,
                EntityScope.META

                #endregion
                );

            // Each Attribute takes the owning entity, the name that GetAttribute lookups match, a
            // query data type, the optionality, a display label and an options array laid out as
            // alternating keys and values. Every entry here is OPTIONAL and carries _ISRECORDLOG_
            // 0 and _ISSERIESDATA_ ChangeableType.READONLY. Only the four INTEGER entries (s3, s1,
            // s10_dup0, s4_dup0) add a _FORMATTER_ pair between those two, and fs is the only
            // DATE. Labels repeat across entries (s20 and csgstockmovdisp both use movdisp, and
            // s24 uses s25), so only the name identifies an attribute. The second argument adds
            // device_base's attributes to this list.
            entity.SetAttributes(new IAttributeDefinition[]
            {
                #region Basic Settings

                // work_lubricant__o_outflow 基础设置
                new Attribute(entity,
                    "work_lubricant__o_outflow",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "反洗液排量",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // movdisp 基础设置
                new Attribute(entity,
                    "movdisp",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "movdisp",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // csgstockmovdisp 基础设置
                new Attribute(entity,
                    "csgstockmovdisp",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "movdisp",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // sta 基础设置
                new Attribute(entity,
                    "sta",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "sta",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // aut
                new Attribute(entity,
                    "aut",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "aut",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // fgaugemovdisp
                new Attribute(entity,
                    "fgaugemovdisp",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "fgaugemovdisp",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // cmcovevmovdisp
                new Attribute(entity,
                    "cmcovevmovdisp",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "cmcovevmovdisp",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s20
                new Attribute(entity,
                    "s20",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "movdisp",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // exh
                new Attribute(entity,
                    "exh",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "exh",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // cmt
                new Attribute(entity,
                    "cmt",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "cmt",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s19
                new Attribute(entity,
                    "s19",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "s19",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // riglinktimeout
                new Attribute(entity,
                    "riglinktimeout",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "riglinktimeout",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // driverequencedisp
                new Attribute(entity,
                    "driverequencedisp",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "driverequencedisp",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // driverincrementdisp
                new Attribute(entity,
                    "driverincrementdisp",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "driverincrementdisp",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s18
                new Attribute(entity,
                    "s18",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "s18",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // csgstatuscharts
                new Attribute(entity,
                    "csgstatuscharts",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "csgstatuscharts",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // dat
                new Attribute(entity,
                    "dat",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "dat",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // prverequencydisp
                new Attribute(entity,
                    "prverequencydisp",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "prverequencydisp",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // prverincrementdisp
                new Attribute(entity,
                    "prverincrementdisp",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "prverincrementdisp",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // swellsettings
                new Attribute(entity,
                    "swellsettings",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "swellsettings",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // well_multiply_temp
                new Attribute(entity,
                    "well_multiply_temp",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "well_multiply_temp",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // computed_hub_check
                new Attribute(entity,
                    "computed_hub_check",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "computed_hub_check",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s15
                new Attribute(entity,
                    "s15",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "s15",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s13
                new Attribute(entity,
                    "s13",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "s13",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s11
                new Attribute(entity,
                    "s11",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "s11",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s8
                new Attribute(entity,
                    "s8",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "string22",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s7
                new Attribute(entity,
                    "s7",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "computed_hub_check",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                /** s3 */
                new Attribute(entity,
                    "s3",
                    QueryDataTypes.INTEGER,
                    Optionality.OPTIONAL,
                    "s3",
                    new object[] { "_ISRECORDLOG_", 0, "_FORMATTER_", "float:57104", "_ISSERIESDATA_", ChangeableType.READONLY }),

                // dertrip
                new Attribute(entity,
                    "dertrip",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "dertrip",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // hi_wellhead_temp_2
                new Attribute(entity,
                    "hi_wellhead_temp_2",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "hi_wellhead_temp_2",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s1
                new Attribute(entity,
                    "s1",
                    QueryDataTypes.INTEGER,
                    Optionality.OPTIONAL,
                    "s1",
                    new object[] { "_ISRECORDLOG_", 0, "_FORMATTER_", "float:57104", "_ISSERIESDATA_", ChangeableType.READONLY }),

                // dgtpresentsurge
                new Attribute(entity,
                    "dgtpresentsurge",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "dgtpresentsurge",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // pumpunderload
                new Attribute(entity,
                    "pumpunderload",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "pumpunderload",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                /** wellsens00gaugemovdisp2 */
                new Attribute(entity,
                    "wellsens00gaugemovdisp2",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "wellsens00gaugemovdisp2",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // interval_harmonics
                new Attribute(entity,
                    "interval_harmonics",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "interval_harmonics",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // fs
                new Attribute(entity,
                    "fs",
                    QueryDataTypes.DATE,
                    Optionality.OPTIONAL,
                    "fs",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // string22
                new Attribute(entity,
                    "string22",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "string22",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // maxiumsweeprate2
                new Attribute(entity,
                    "maxiumsweeprate2",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "maxiumsweeprate2",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s43
                new Attribute(entity,
                    "s43",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "s43",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s40
                new Attribute(entity,
                    "s40",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "prverequencydisp",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // hol_disp_gauge
                new Attribute(entity,
                    "hol_disp_gauge",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "hol_disp_gauge",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s31
                new Attribute(entity,
                    "s31",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "s31",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s28
                new Attribute(entity,
                    "s28",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "s28",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s27
                new Attribute(entity,
                    "s27",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "s27",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s26
                new Attribute(entity,
                    "s26",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "s26",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // drives_presum
                new Attribute(entity,
                    "drives_presum",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "drives_presum",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // computed_csg_h5
                new Attribute(entity,
                    "computed_csg_h5",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "computed_csg_h5",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s25
                new Attribute(entity,
                    "s25",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "s25",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s24
                new Attribute(entity,
                    "s24",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "s25",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s23
                new Attribute(entity,
                    "s23",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "s23",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s21
                new Attribute(entity,
                    "s21",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "computed_hub_check",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // computed
                new Attribute(entity,
                    "computed",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "computed",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // driprogdisp
                new Attribute(entity,
                    "driprogdisp",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "computed_hub_check",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // ch_disp_gauge_dup2
                new Attribute(entity,
                    "ch_disp_gauge_dup2",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "ch_disp_gauge_dup2",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s16_dup0
                new Attribute(entity,
                    "s16_dup0",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "s16_dup0",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s10_dup0
                new Attribute(entity,
                    "s10_dup0",
                    QueryDataTypes.INTEGER,
                    Optionality.OPTIONAL,
                    "s10_dup0",
                    new object[] { "_ISRECORDLOG_", 0, "_FORMATTER_", "float:57104", "_ISSERIESDATA_", ChangeableType.READONLY }),

                // csgcripdisp
                new Attribute(entity,
                    "csgcripdisp",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "csgcripdisp",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s6_dup0
                new Attribute(entity,
                    "s6_dup0",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "s6_dup0",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                // s4_dup0
                new Attribute(entity,
                    "s4_dup0",
                    QueryDataTypes.INTEGER,
                    Optionality.OPTIONAL,
                    "s4_dup0",
                    new object[] { "_ISRECORDLOG_", 0, "_FORMATTER_", "float:57104", "_ISSERIESDATA_", ChangeableType.READONLY }),

                /** s1_dup0 */
                new Attribute(entity,
                    "s1_dup0",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "s1_dup0",
                    new object[] { "_ISRECORDLOG_", 0, "_ISSERIESDATA_", ChangeableType.READONLY }),

                #endregion
            }, GetEntity("device_base").Attributes);

            // Keys are built from attributes fetched by name, so this call has to come after
            // SetAttributes. The first argument is the primary key, named internal_status, over
            // the attribute of that same name. The second is an empty key array. The third holds
            // seven foreign keys, each over a single attribute. None of the eight names looked up
            // here (internal_status, sts, driequencedisp, s14, s6, s2, created_by, modified_by)
            // appears in the local array above, so each one has to be found among the device_base
            // attributes passed to SetAttributes. Renaming an attribute means updating the
            // matching string here as well.
            entity.SetKeys(new EntityKey("internal_status", EntityKeyType.PRIMARY,
                                             new[]
                                                 {
                                                     entity.GetAttribute("internal_status")
                                                 }),
                               new IEntityKey[0],
                               new IEntityKey[]
                                   {
                                   new EntityKey("internal_status_define_id", EntityKeyType.FOREIGN,
                                                 new[]
                                                     {
                                                         entity.GetAttribute("sts")
                                                     }),
                                   new EntityKey("compiled_time", EntityKeyType.FOREIGN,
                                                 new[]
                                                     {
                                                         entity.GetAttribute("driequencedisp")
                                                     }),
                                   new EntityKey("__TS_time", EntityKeyType.FOREIGN,
                                                 new[]
                                                     {
                                                         entity.GetAttribute("s14")
                                                     }),
                                   new EntityKey("update_time", EntityKeyType.FOREIGN,
                                                 new[]
                                                     {
                                                         entity.GetAttribute("s6")
                                                     }),
                                   new EntityKey("internal_status_define_base_id", EntityKeyType.FOREIGN,
                                                 new[]
                                                     {
                                                         entity.GetAttribute("s2")
                                                     }),
                                   new EntityKey("created_by_key", EntityKeyType.FOREIGN,
                                                 new[]
                                                     {
                                                         entity.GetAttribute("created_by")
                                                     }),
                                   new EntityKey("modified_by_key", EntityKeyType.FOREIGN,
                                                 new[]
                                                     {
                                                         entity.GetAttribute("modified_by")
                                                     })
                                   }
                            );

            // relationship
            entity.SetRelationships(new IRelationship[0],
                                        GetEntity("device_base").Relationships);

            // Registration is the last step, after attributes, keys and relationships are set, so
            // if any earlier call throws, the entity is never added. The relationship step just
            // before passes an empty local array, so internal_status declares no relationships of
            // its own beyond the ones handed over from device_base. The registration name is the
            // same string given to the Entity constructor and used for the primary key.
            AddEntity("internal_status", entity);
        }
    }
}
