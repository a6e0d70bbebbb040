/*
 * Builds the SQL schema for facility, material and correlation data as a lazy sequence of command
 * strings that the base upgrade step consumes. Each command is produced only when the consumer
 * advances the iterator, and each literal first passes through Decrypt with its own numeric
 * argument. Table definitions come before the delete triggers, so running the commands in yielded
 * order creates the schedule tables before the triggers that delete from them. Every statement
 * uses "if not exists", so a repeated run leaves existing tables and triggers untouched, including
 * a table whose columns differ from the text here.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    using System.Collections.Generic;

    /// <summary>
    /// An upgrade step whose whole contribution is the ordered list of commands returned by
    /// GetCommands.
    /// </summary>
    internal class CreateFacilityTablesUpgrade : SqlUpgradeStep
    {
        /// <summary>
        /// An iterator method, so nothing below runs until the caller enumerates the result, and it
        /// runs again on each new enumeration; the order of the yields is the order the commands
        /// are emitted.
        /// </summary>
        protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            // In SQLite a CHECK fails only when its expression is false, so the "or ... is null"
            // arms let each dimension be left empty while a set value must lie in 0.02 to 1e9; for
            // example 0.01 is rejected, and 0.02 and null are both accepted.
            yield return JetBrains.Annotations.StringDecryptor.Decrypt("\r\ncreate table if not exists `Facility` (\r\n`Type` integer,\r\n`UnitType` integer,\r\n`Diameter` real check(((Diameter >= 0.02) and (Diameter <= 1.0000e+09) or Diameter is null)),\r\n`RectangularWidth` real check(((RectangularWidth >= 0.02) and (RectangularWidth <= 1.0000e+09) or RectangularWidth is null)),\r\n`RectangularHeight` real check(((RectangularHeight >= 0.02) and (RectangularHeight <= 1.0000e+09) or RectangularHeight is null)),\r\n`YModulus` real,\r\n`PoissonsRatio` real,\r\n`Density` real,\r\n`InternalHeatTransferCoefficient` real,\r\n`EnvironmentHeatTransferCoefficient` real,\r\n`EnvironmentHeatTransferCoefficient2` real,\r\n`EnvironmentTemperature` real,\r\n`MinimumYieldStress` real,\r\n`FlowPattern` integer,\r\n`ContactPressureDropRatio` real,\r\n`DNxx00TableId` text,\r\n`PressureDropCorrelationType` integer not null default 0,\r\n`ReferenceTemperature` real,\r\n`DpKSpecification` blob,\r\n`Name` text,\r\n`Description` text,\r\nLastModified text,\r\nId text primary key not null,\r\nsqt2k_349_ text not null\r\n);\r\n", 62578);
            // Each OE_ value must be null or at least 1e-6, so 0 or a negative density, heat
            // capacity or viscosity is rejected while leaving the column empty is allowed.
            yield return JetBrains.Annotations.StringDecryptor.Decrypt("\r\ncreate table if not exists `MaterialProperties` (\r\n`Type` integer not null default 0,\r\n`UnitType` integer,\r\n`OE_Density` real check(((OE_Density is null) or (OE_Density >= 1.0000e-06))),\r\n`OE_Density_temp` real,\r\n`OE_Cp` real check(((OE_Cp is null) or (OE_Cp >= 1.0000e-06))),\r\n`OE_Cp_temp` real,\r\n`OE_Viscosity` real check(((OE_Viscosity is null) or (OE_Viscosity >= 1.0000e-06))),\r\n`OE_Viscosity_temp` real,\r\n`OE_Kgas` real,\r\n`OE_Koil` real,\r\n`OE_Kwater` real,\r\n`Emissivity` real,\r\n`AbsoluteRoughness` real,\r\n`Color` text,\r\n`InnerColor` text,\r\n`OuterColor` text,\r\n`Name` text,\r\n`Description` text,\r\nLastModified text,\r\nId text primary key not null,\r\nsqt2k_349_ text not null\r\n);\r\n", 45619);
            // A flat key/value table keyed by a text Id, with an integer Type beside the value.
            yield return JetBrains.Annotations.StringDecryptor.Decrypt("\r\ncreate table if not exists `CorrellationProperties` (`Id` text primary key not null,`Type` integer,`Value` text);", 20572);
            yield return JetBrains.Annotations.StringDecryptor.Decrypt("", 38194);
            // Type accepts only 1, 3, 4 or 5, so an insert with Type 2 fails. Inserts that omit
            // ReferenceTemperature get 15, and InitialDeviation defaults to 0 and must stay within
            // -1e6 to 1e6. Diameter has no null arm here, but a null still evaluates the check to
            // null, which SQLite accepts.
            yield return JetBrains.Annotations.StringDecryptor.Decrypt("\r\ncreate table if not exists `Facility1` (\r\n`Type` integer check(((Type = 1) or (Type = 3) or (Type = 4) or (Type = 5))),\r\n`UnitType` integer,\r\n`Diameter` real check(((Diameter >= 0.02) and (Diameter <= 1.0000e+09))),\r\n`YModulus` real,\r\n`PoissonsRatio` real,\r\n`Density` real,\r\n`InternalHeatTransferCoefficient` real,\r\n`EnvironmentHeatTransferCoefficient` real,\r\n`EnvironmentTemperature` real,\r\n`MinimumYieldStress` real,\r\n`FlowPattern` integer,\r\n`DNxx00TableId` text,\r\n`ReferenceTemperature` real not null default 15,\r\n`DpKSpecification` blob,\r\n`InitialDeviation` real default 0 check(((InitialDeviation >= -1.0000e+06) and (InitialDeviation <= 1.0000e+06))),\r\nsqt2k_351_ text,\r\n`Name` text,\r\n`Description` text,\r\nLastModified text,\r\nLastModifiedBy text,\r\nId text primary key not null check(((Id != '00000000-0000-0000-0000-000000000000') and (new.Id != '00000000-0000-0000-0000-000000000000') and (old.Id != '00000000-0000-0000-0000-000000000000')))\r\n);\r\n", 19531);
            // Rows are grouped by the text ScheduleRatePointId, and the autoincrement integer Id
            // is what VariableSchedule3 points at through ScheduleId.
            yield return JetBrains.Annotations.StringDecryptor.Decrypt("\r\ncreate table if not exists `VariableSchedule1` (\r\n`ScheduleTemperature` real,\r\n`ScheduleUValue` real,\r\n`ScheduleRatePointId` text not null,\r\nId integer primary key autoincrement not null\r\n);\r\n", 16252);
            // Same shape as VariableSchedule1, except that temperature and U-value are required,
            // so a row missing either is rejected.
            yield return JetBrains.Annotations.StringDecryptor.Decrypt("\r\ncreate table if not exists `VariableSchedule2` (\r\n`ScheduleTemperature` real not null,\r\n`ScheduleUValue` real not null,\r\n`ScheduleRatePointId` text not null,\r\nId integer primary key autoincrement not null\r\n);\r\n", 19599);
            // Each row pairs a VariableSchedule1 Id (ScheduleId) with a VariableSchedule2 Id
            // (ScheduleOffsetId); the two triggers further down remove these rows when either side
            // is deleted.
            yield return JetBrains.Annotations.StringDecryptor.Decrypt("\r\ncreate table if not exists `VariableSchedule3` (\r\n`ScheduleId` integer not null,\r\n`ScheduleOffsetId` integer not null,\r\nId integer primary key autoincrement not null\r\n);\r\n", 13532);
            // Same columns and checks as MaterialProperties, except that Name is required and
            // LastModifiedBy is added.
            yield return JetBrains.Annotations.StringDecryptor.Decrypt("\r\ncreate table if not exists `PlaceholderMaterial` (\r\n`Type` integer not null default 0,\r\n`UnitType` integer,\r\n`OE_Density` real check(((OE_Density is null) or (OE_Density >= 1.0000e-06))),\r\n`OE_Density_temp` real,\r\n`OE_Cp` real check(((OE_Cp is null) or (OE_Cp >= 1.0000e-06))),\r\n`OE_Cp_temp` real,\r\n`OE_Viscosity` real check(((OE_Viscosity is null) or (OE_Viscosity >= 1.0000e-06))),\r\n`OE_Viscosity_temp` real,\r\n`OE_Kgas` real,\r\n`OE_Koil` real,\r\n`OE_Kwater` real,\r\n`Emissivity` real,\r\n`AbsoluteRoughness` real,\r\n`Color` text,\r\n`InnerColor` text,\r\n`OuterColor` text,\r\n`Name` text not null,\r\n`Description` text,\r\nLastModified text,\r\nLastModifiedBy text,\r\nId text primary key not null check(((Id != '00000000-0000-0000-0000-000000000000') and (new.Id != '00000000-0000-0000-0000-000000000000') and (old.Id != '00000000-0000-0000-0000-000000000000')))\r\n);\r\n", 28601);
            // A key/value table like CorrellationProperties but without the Type column.
            yield return JetBrains.Annotations.StringDecryptor.Decrypt("\r\ncreate table if not exists `PlaceholderCorrellation` (`Id` text primary key not null,`Value` text);\r\n", 10015);
            // The triggers from here on run after a delete on their source table and remove
            // dependent rows matched on the deleted row's Id through "old".
            yield return JetBrains.Annotations.StringDecryptor.Decrypt(@"
create trigger if not exists `CascadeDeleteFacilityFrom_PlaceholderFacility_To_Facility` after delete on `PlaceholderFacility`
begin
delete from `Facility` where `PlaceholderId`=`old`.`Id`;
end;
", 15630);
            yield return JetBrains.Annotations.StringDecryptor.Decrypt(@"
create trigger if not exists `CascadeDeleteMaterialPropertiesFrom_PlaceholderMaterial_To_MaterialProperties` after delete on `PlaceholderMaterial`
begin
delete from `MaterialProperties` where `PlaceholderId`=`old`.`Id`;
end;
", 55596);
            yield return JetBrains.Annotations.StringDecryptor.Decrypt(@"
create trigger if not exists `CascadeDeleteCorrellationPropertiesFrom_PlaceholderCorrellation_To_CorrellationProperties` after delete on `PlaceholderCorrellation`
begin
delete from `CorrellationProperties` where `PlaceholderId`=`old`.`Id`;
end;
", 23908);
            yield return JetBrains.Annotations.StringDecryptor.Decrypt(@"
create trigger if not exists `CascadeDeleteFacility1From_PlaceholderFacility_To_Facility1` after delete on `PlaceholderFacility`
begin
delete from `Facility1` where `PlaceholderId`=`old`.`Id`;
end;
", 33389);
            // Removes VariableSchedule1 rows whose ScheduleRatePointId equals the Id of the
            // deleted PlaceholderFacility row. Those deletes can in turn fire the
            // VariableSchedule1 trigger below, which clears the linked VariableSchedule3 rows.
            yield return JetBrains.Annotations.StringDecryptor.Decrypt(@"
create trigger if not exists `CascadeDeleteVariableSchedule1FromRatePointId_PlaceholderFacility_To_VariableSchedule1` after delete on `PlaceholderFacility`
begin
delete from `VariableSchedule1` where `ScheduleRatePointId`=`old`.`Id`;
end;
", 50445);
            yield return JetBrains.Annotations.StringDecryptor.Decrypt(@"
create trigger if not exists `CascadeDeleteVariableSchedule2FromRatePointId_PlaceholderFacility_To_VariableSchedule2` after delete on `PlaceholderFacility`
begin
delete from `VariableSchedule2` where `ScheduleRatePointId`=`old`.`Id`;
end;
", 62944);
            // When a VariableSchedule1 row with Id 7 is deleted, every VariableSchedule3 row with
            // ScheduleId 7 is deleted with it.
            yield return JetBrains.Annotations.StringDecryptor.Decrypt(@"
create trigger if not exists `CascadeDeleteVariableSchedule3FromScheduleId_VariableSchedule1_To_VariableSchedule3` after delete on `VariableSchedule1`
begin
delete from `VariableSchedule3` where `ScheduleId`=`old`.`Id`;
end;
", 12147);
            // The counterpart for VariableSchedule2, matched through ScheduleOffsetId instead of
            // ScheduleId.
            yield return JetBrains.Annotations.StringDecryptor.Decrypt(@"
create trigger if not exists `CascadeDeleteVariableSchedule3FromScheduleOffsetId_VariableSchedule2_To_VariableSchedule3` after delete on `VariableSchedule2`
begin
delete from `VariableSchedule3` where `ScheduleOffsetId`=`old`.`Id`;
end;
", 202);
            // Gives PlaceholderFacility1 the same cascade onto Facility1 that PlaceholderFacility
            // has above, and the next two triggers do the same for the two schedule tables.
            yield return JetBrains.Annotations.StringDecryptor.Decrypt(@"
create trigger if not exists `CascadeDeleteFacility1From_PlaceholderFacility1_To_Facility1` after delete on `PlaceholderFacility1`
begin
delete from `Facility1` where `PlaceholderId`=`old`.`Id`;
end;
", 48524);
            yield return JetBrains.Annotations.StringDecryptor.Decrypt(@"
create trigger if not exists `CascadeDeleteVariableSchedule1FromRatePointId_PlaceholderFacility1_To_VariableSchedule1` after delete on `PlaceholderFacility1`
begin
delete from `VariableSchedule1` where `ScheduleRatePointId`=`old`.`Id`;
end;
", 12272);
            yield return JetBrains.Annotations.StringDecryptor.Decrypt(@"
create trigger if not exists `CascadeDeleteVariableSchedule2FromRatePointId_PlaceholderFacility1_To_VariableSchedule2` after delete on `PlaceholderFacility1`
begin
delete from `VariableSchedule2` where `ScheduleRatePointId`=`old`.`Id`;
end;
", 17642);
            yield return JetBrains.Annotations.StringDecryptor.Decrypt(@"
create trigger if not exists `CascadeDeleteMaterialPropertiesFrom_PlaceholderMaterial_To_PlaceholderMaterial` after delete on `PlaceholderMaterial`
begin
delete from `PlaceholderMaterial` where `Id`=`old`.`Id`;
end;
", 2946);
            yield return JetBrains.Annotations.StringDecryptor.Decrypt(@"
create trigger if not exists `CascadeDeleteCorrellationPropertiesFrom_PlaceholderCorrellation_To_PlaceholderCorrellation` after delete on `PlaceholderCorrellation`
begin
delete from `PlaceholderCorrellation` where `Id`=`old`.`Id`;
end;
", 5682);
        }
    }
}
