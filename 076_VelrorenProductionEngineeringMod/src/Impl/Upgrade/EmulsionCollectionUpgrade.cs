/*
 * Builds one database upgrade step as a lazy sequence of SQL commands. It inserts fixed rows into
 * several well, solver, test and fluid tables, and the fixed ids tie some of those rows together.
 * Midway it queries the fluids whose type id is 1. For each one it takes a fresh id from the
 * counter helper and yields an emulsion collection row and an emulsion data row. Because the
 * method is an iterator, every statement, the query and the counter helper's lifetime follow the
 * caller's enumeration, so the yield order is the order the commands reach the database.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    internal class EmulsionCollectionUpgrade : SqlUpgradeStep
    {
        /// <summary>
        /// Nothing in the body runs until the caller starts enumerating. The query further down
        /// runs only when enumeration reaches it, so it sees the inserts yielded before it only if
        /// the caller has executed each command before asking for the next.
        /// </summary>
        protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            // The id 17136 given here is reused as parent_pipe_id by several
            // near_wellbore_interval inserts below, so this row is yielded ahead of them.
            yield return $@"INSERT INTO near_wellbore (id, wellbore_length, roughness, temp_solve_option, temp_override_md, temp_override_value) VALUES (17136, 6096, 0.00015, 1, -100, 60)";

            // The id 40280 assigned here reappears as parent_pipe_id in two later
            // near_wellbore_interval inserts.
            yield return $@"INSERT INTO nf_solver_basedata (id, base_calc_units, name, discription, esp_equipment_calc, loss_time, loss_distance, esp_time_weighting, esp_equipment_calc_method, esp_friction_calc, esp_friction_method, esp_solve_option, esp_calculation_t_ucoe, esp_calculation_t_wth, esp_calculation_t_id, esp_calculation_t_od, esp_calculation_t_incl) values (40280, 1, 'SPE1', 'Default', 1, 3048, 304800000, 0.5, 2, 1, 1, 1, 6.094, 10.104, 7.54, 10.65, 15)";

            yield return $@"INSERT INTO nf_ins_solver_interface (id, interface_type, layer_on_well, layer_solver_name, inter_solver_name) values (58177, 3, 1, 'Elapsed Time Calculation', 'ESPCalcInterSolver')";

            // The three standaloneesptest rows carry the same values except for id and test name.
            // The third row also sets the two head and flow pressures and a larger max pump depth,
            // which are null and 30.48 in the first two.
            yield return $@"insert into standaloneesptest (id, test_mode, test_id, test_name, time_received, current_head_pressure, opening_flow_pressure, pressure_location, max_pump_depth, time_run, number_of_heads, max_temp, intake_pressure, discharge_pressure, hole_depth, by_allocation, separator, intake_temp, discharge_temp, alloc_main_calc, alloc_well_test_anal, alloc_inputs, alloc_valve_sett, alloc_friction_dp, alloc_mdt_mult, alloc_max_test_age, alloc_min_to_use, energy, efficiency, amps, input_power, curve_type, hl_total_head, hl_flow_rate, pump_calc_freq) values (15894, 2, 0, 'Dummy Corrosion Test 1', '2000-12-31 23:59:59.000', null, null, 4, 30.48, null, null, null, 2482.3, 17235, 2719.5, 1, 1, 0.000001, 0.000001, 0.000001, 0.000001, 0.000001, 0.000001, 1.028572e-01, 1.000000e+00, 1.028572e-01, 1.028572e-01, 1.028572e-01, 1.028572e-01, 0, 0.000001, 0.000001, null)";

            yield return $@"insert into standaloneesptest (id, test_mode, test_id, test_name, time_received, current_head_pressure, opening_flow_pressure, pressure_location, max_pump_depth, time_run, number_of_heads, max_temp, intake_pressure, discharge_pressure, hole_depth, by_allocation, separator, intake_temp, discharge_temp, alloc_main_calc, alloc_well_test_anal, alloc_inputs, alloc_valve_sett, alloc_friction_dp, alloc_mdt_mult, alloc_max_test_age, alloc_min_to_use, energy, efficiency, amps, input_power, curve_type, hl_total_head, hl_flow_rate, pump_calc_freq) values (34434, 2, 0, 'Dummy Corrosion Test 2', '2000-12-31 23:59:59.000', null, null, 4, 30.48, null, null, null, 2482.3, 17235, 2719.5, 1, 1, 0.000001, 0.000001, 0.000001, 0.000001, 0.000001, 0.000001, 1.028572e-01, 1.000000e+00, 1.028572e-01, 1.028572e-01, 1.028572e-01, 1.028572e-01, 0, 0.000001, 0.000001, null)";

            yield return $@"insert into standaloneesptest (id, test_mode, test_id, test_name, time_received, current_head_pressure, opening_flow_pressure, pressure_location, max_pump_depth, time_run, number_of_heads, max_temp, intake_pressure, discharge_pressure, hole_depth, by_allocation, separator, intake_temp, discharge_temp, alloc_main_calc, alloc_well_test_anal, alloc_inputs, alloc_valve_sett, alloc_friction_dp, alloc_mdt_mult, alloc_max_test_age, alloc_min_to_use, energy, efficiency, amps, input_power, curve_type, hl_total_head, hl_flow_rate, pump_calc_freq) values (44249, 2, 0, 'Dummy Corrosion Test 3', '2000-12-31 23:59:59.000', 413.686823, 517.108528, 4, 62.8316345, null, null, null, 2482.3, 17235, 2719.5, 1, 1, 0.000001, 0.000001, 0.000001, 0.000001, 0.000001, 0.000001, 1.028572e-01, 1.000000e+00, 1.028572e-01, 1.028572e-01, 1.028572e-01, 1.028572e-01, 0, 0.000001, 0.000001, null)";

            // These three velocitystring rows are identical apart from their ids.
            yield return $@"insert into velocitystring (id, num_segments, velocity_model, operating_frequency, sensor_depth, sensor_locked, sensor_offset, pd_ta_derated, max_graded_speed, speed_derated, tag, sensor_active) values (48218, 1, null, null, 61, 1, 0, 0, null, 0, 'SelectAssembly', 1)";

            yield return $@"insert into velocitystring (id, num_segments, velocity_model, operating_frequency, sensor_depth, sensor_locked, sensor_offset, pd_ta_derated, max_graded_speed, speed_derated, tag, sensor_active) values (53075, 1, null, null, 61, 1, 0, 0, null, 0, 'SelectAssembly', 1)";

            yield return $@"insert into velocitystring (id, num_segments, velocity_model, operating_frequency, sensor_depth, sensor_locked, sensor_offset, pd_ta_derated, max_graded_speed, speed_derated, tag, sensor_active) values (24640, 1, null, null, 61, 1, 0, 0, null, 0, 'SelectAssembly', 1)";

            // These two intervals hang under the near_wellbore row 17136 and differ only in id and
            // start_md.
            yield return $@"insert into near_wellbore_interval(id, parent_pipe_id, start_md, uid, R3G_OBJECTCLASSID) values (17904, 17136, 30.48, 0, 2066)";

            yield return $@"insert into near_wellbore_interval(id, parent_pipe_id, start_md, uid, R3G_OBJECTCLASSID) values (26308, 17136, 304.8, 0, 2066)";

            // Inside an iterator, the using block disposes the counter helper when enumeration
            // moves past the loop. It is also disposed if the caller disposes the enumerator
            // early, for example by stopping a foreach partway.
            using (var tableIdCounter = new UpgradeSdsCounterHelper(sqlEngine)) {

                // The query runs once, at this point of the enumeration. If no fluid has
                // MFLFLUIDTYPEID 1, the loop yields nothing and the step goes straight on to the
                // well update.
                var result = sqlEngine.ExecuteQuery($"SELECT MFLFLUIDID FROM PVTTABLENAMES WHERE MFLFLUIDTYPEID = 1");

                foreach (var row in result)
                {
                    // ReSharper disable once PossibleNullReferenceException
                    var mflFluidId = Convert.ToInt32(row[0]);
                    // One id is taken per fluid row and used in both inserts below, so each fluid
                    // adds exactly two commands.
                    var emulsionCollectionId = tableIdCounter.NextCounter;

                    // The collection row is yielded before the data row that carries its id.
                    yield return string.Format(@"INSERT INTO EMULSIONFLUIDCOLLECTIONS(ID) VALUES({0})", emulsionCollectionId);

                    yield return string.Format(@"INSERT INTO EMULSIONFLUIDDATA(EMULSIONFLUIDID, EMULSIONCOLLECTIONID, DISPERSION, FLUIDDENSITY, VISCOSITY) VALUES({0}, {1}, 0.0, NULL, 0)", emulsionCollectionId, mflFluidId);
                }
            }

            // This update is unconditional. Every well of type 2 gets the same fluid id, whether
            // or not the loop above produced any rows.
            yield return $@"update well set MFL_FLUID_ID = 2385270 where well_type=2";

            yield return $@"insert into near_wellbore_interval(id, parent_pipe_id, start_md, uid, R3G_OBJECTCLASSID) values (53128, 17136, 30.48, 0, 2066)";

            yield return $@"insert into near_wellbore_interval(id, parent_pipe_id, start_md, uid, R3G_OBJECTCLASSID) values (47960, 40280, 30.48, 0, 2066)";

            yield return $@"insert into near_wellbore_interval(id, parent_pipe_id, start_md, uid, R3G_OBJECTCLASSID) values (56735, 40280, 304.8, 0, 2066)";

            // Both inclination segments are inserted with a NULL parent_pipe and identical values
            // apart from id.
            yield return $@"insert into far_wellbore_incl_segment(id, parent_pipe, inclination, length, uid, INTERVAL_TYPE, R3G_OBJECTCLASSID) values (17730, NULL, 10, 304.8, 0, 2, 2068)";

            yield return $@"insert into far_wellbore_incl_segment(id, parent_pipe, inclination, length, uid, INTERVAL_TYPE, R3G_OBJECTCLASSID) values (44290, NULL, 10, 304.8, 0, 2, 2068)";

            // This single oil_fluid row uses id 30272 and points FLUID_ID at 30271.
            yield return $@"insert into oil_fluid (ID,FLUID_ID,USE_CORRELATIONS,USE_TEMPERATURE,USE_CORRELATIONS_FROM_FLUID_DATA,RS_CORRELATION,FVF_ESTIMATION_METHOD,FVF_CORRELTION,DEAD_OIL_VISCO_CORRELATION,OIL_VISC_REDUCTION_CORRELATION,SURFACE_TENSION_CORRELATION,RS_CORRELATION_EDIT,FVF_USE_TANK_CONDITIONS,CORRECT_OVERRIDE_CONVERSIONS,INITIAL_PRESSURE,INITIAL_TEMPERATURE,INITIAL_GOR,INITIAL_WATER_CUT,INITIAL_BO,INITIAL_VISCOSITY,SURFACE_TENSION,USE_SURFACE_LIBERATED_GAS,FVF_LIBERATED_GAS_GRAVITY,LIBERATED_OIL_VISC_SCALE_FACTOR,OIL_VISC_CORR_HOLDUP_EXPONENT) values (30272, 30271, 0, 1, 1, 1, 1, 3, 1, 4, 1, 1, 0, 1, 2068.44235, 115.555556, 178.1087015, 0, 1.15845419, 0.67164406, 0.0268491996, 0, 0.84, 1, 1)";
        }
    }
}
