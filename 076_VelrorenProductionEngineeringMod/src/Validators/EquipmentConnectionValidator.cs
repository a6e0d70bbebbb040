/*
 * Checks that each piece of equipment belonging to a network is connected as its type requires,
 * and returns one list of issues. Items whose equipment has no network are skipped before any
 * check. Each item goes to exactly one branch by type: sources, sinks and junctions are flagged
 * when they have no connections at all; separators must have at least two connections including
 * one on the inlet; well heads are checked only under a simulation-operation root; every other
 * type must have at least as many connections as ports. Chokes get their issue path from the
 * private helper instead of their own path method.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class EquipmentConnectionValidator : GroupValidator<Equipment>
    {
        /// <summary>
        /// Fixed batch limit of 1000 items reported to the group validator base.
        /// </summary>
        public override int MaximumBatchSize
        {
            get
            {
                return 1000;
            }
        }

        /// <summary>
        /// Every item's TargetObject is cast to Equipment, so a target of any other type throws
        /// InvalidCastException inside the filter.
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            List<ValidationIssue> validationIssues = new List<ValidationIssue>();
            // Equipment outside a network never produces an issue here.
            foreach (ValidationItem vi in items.Where(x => ((Equipment)x.TargetObject).Network != null))
            {
                Equipment equipment = (Equipment)vi.TargetObject;

                // The type tests run in order, so an object matching several of these types is
                // handled only by the first matching branch.
                if (equipment is Source)
                {
                    Source source = (Source)equipment;
                    if (source.GetConnections().Any() == false)
                    {
                        validationIssues.Add( new ValidationIssue(vi.PathToTargetObject, vi.RootObject, "", source, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Connection_To ));
                    }
                }
                else if (equipment is Sink)
                {
                    Sink sink = (Sink)equipment;
                    if (sink.GetConnections().Any() == false)
                    {
                        ValidationIssue validationIssue = new ValidationIssue( sink.GetValidationPath(), sink, "", sink, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Connection_From );
                        validationIssues.Add(validationIssue);
                    }
                }
                else if (equipment is Junction)
                {
                    Junction junction = (Junction)equipment;
                    int count = junction.GetConnections().Count();
                    // Only zero connections is flagged; a junction with a single connection
                    // passes.
                    if (count == 0)
                    {
                        ValidationIssue validationIssue = new ValidationIssue( vi.PathToTargetObject, junction, "", junction, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Connection_JunctionCannotBeBoundaryNode );
                        validationIssues.Add(validationIssue);
                    }

                }
                else if (equipment is TwoPhaseSeparator)
                {
                    TwoPhaseSeparator separator = (TwoPhaseSeparator)equipment;
                    // Zero or one connection yields a single issue for the separator rather than
                    // one per missing connection.
                    if (separator.GetConnections().Count() < 2)
                    {
                        // Old validation will generate error message for both connectons of separator,
                        // In case separator connections are added using GER, connection to
                        // liquid port will be detected only when validation for separator is performed,
                        // In NW Manager separator is validated first so error will not be generated for liquid connection
                        // So new validation have a check first all the connections were not established yet then
                        // it will generate a single error message for separator itself.
                        ValidationIssue validationIssue = new ValidationIssue( equipment.GetValidationPath(), separator, "", separator, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Connection_BothEndsMustConnect );
                        validationIssues.Add(validationIssue);
                    }
                    else if (separator.GetConnections(separator.InletPort).Any() == false)
                    {
                        ValidationIssue validationIssue = new ValidationIssue( equipment.GetValidationPath(), separator, "", separator, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Connection_BothEndsMustConnect );
                        validationIssues.Add(validationIssue);
                    }
                }
                else if (equipment is WellHead)  // TFS#7781 Standalone wells to be flagged with a warning in Network Manager
                {
                    // Outside a simulation-operation root a well head is never flagged, whatever
                    // its connections.
                    if (vi.RootObject is NetworkSimOperation)
                    {
                        WellHead wellhead = (WellHead)equipment;
                        // Inactive wells are never flagged; the sum is below 1 only when both
                        // connection lists are empty.
                        if (wellhead.IsActive && wellhead.ConnectionsFrom.Count + wellhead.ConnectionsTo.Count < 1)
                        {
                            ValidationIssue validationIssue = new ValidationIssue( wellhead.GetValidationPath(), vi.RootObject, "", wellhead, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Connection_StandAloneProductionWell_From);
                            validationIssues.Add(validationIssue);
                        }
                    }
                }
                else
                {
                    // Only counts are compared, not which ports are used: 2 connections on a
                    // 3-port unit is flagged, while 3 connections on a 2-port unit passes even if
                    // a port is left empty.
                    int countConnection = equipment.GetConnections().Count();
                    int countPort = equipment.Ports.Count();
                    if (countConnection < countPort)
                    {
                        ValidationIssue validationIssue = new ValidationIssue( GetValidationPath(equipment), vi.RootObject, "", equipment, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Connection_EachPortMustConnect );
                        validationIssues.Add(validationIssue);
                    }
                }
            }

            return validationIssues;
        }

        /// <summary>
        /// For a choke the path is "Choke&gt;", followed by the colon resource and the name when
        /// the name is non-empty, so an unnamed choke gives just "Choke&gt;"; other types use their
        /// own path.
        /// </summary>
        private string GetValidationPath(Equipment equipment)
        {
            if (equipment is Choke)
                return "Choke>" + ((string.IsNullOrEmpty(equipment.Name)) ? "" : CoreResourceStrings.Validation_Colon + equipment.Name);
            return equipment.GetValidationPath();
        }
    }
}
