/*
 * Builds the fixed chain of version steps from 178.0 through 218.0 once per process and answers
 * which of them lie between two versions. The static constructor creates each UpgradeAction,
 * appends them all to UpgradeActions in ascending order, and then reads LatestVersion and
 * MinimumVersion off the two ends of the list. Those two values therefore depend on the append
 * order. GetUpgradeActions filters the shared list and sorts its own result, so callers get
 * ascending order whatever order the list holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl
{
	public static class UpgradeActionFactory
	{
		/// <summary>
		/// Shared by all callers and filled only in the static constructor; its first and last
		/// entries fix MinimumVersion and LatestVersion.
		/// </summary>
		internal static readonly List<hv9v202n_l0rygzv89o> UpgradeActions;
		/// <summary>
		/// One field per step, each holding an UpgradeAction whose version has minor part 0 and a
		/// major part equal to the number in the field name.
		/// </summary>
		private static readonly hv9v202n_l0rygzv89o upgrade178;
		private static readonly hv9v202n_l0rygzv89o upgrade179;
		private static readonly hv9v202n_l0rygzv89o upgrade180;
		private static readonly hv9v202n_l0rygzv89o upgrade181;
		private static readonly hv9v202n_l0rygzv89o upgrade182;
		private static readonly hv9v202n_l0rygzv89o upgrade183;
		private static readonly hv9v202n_l0rygzv89o upgrade184;
		private static readonly hv9v202n_l0rygzv89o upgrade185;
		private static readonly hv9v202n_l0rygzv89o upgrade186;
		private static readonly hv9v202n_l0rygzv89o upgrade187;
		private static readonly hv9v202n_l0rygzv89o upgrade188;
		private static readonly hv9v202n_l0rygzv89o upgrade189;
		private static readonly hv9v202n_l0rygzv89o upgrade190;
		private static readonly hv9v202n_l0rygzv89o upgrade191;
		private static readonly hv9v202n_l0rygzv89o upgrade192;
		private static readonly hv9v202n_l0rygzv89o upgrade193;
		private static readonly hv9v202n_l0rygzv89o upgrade194;
		private static readonly hv9v202n_l0rygzv89o upgrade195;
		private static readonly hv9v202n_l0rygzv89o upgrade196;
		private static readonly hv9v202n_l0rygzv89o upgrade197;
		private static readonly hv9v202n_l0rygzv89o upgrade198;
		private static readonly hv9v202n_l0rygzv89o upgrade199;
		private static readonly hv9v202n_l0rygzv89o upgrade200;
		private static readonly hv9v202n_l0rygzv89o upgrade201;
		private static readonly hv9v202n_l0rygzv89o upgrade202;
		private static readonly hv9v202n_l0rygzv89o upgrade203;
		private static readonly hv9v202n_l0rygzv89o upgrade204;
		private static readonly hv9v202n_l0rygzv89o upgrade205;
		private static readonly hv9v202n_l0rygzv89o upgrade206;
		private static readonly hv9v202n_l0rygzv89o upgrade207;
		private static readonly hv9v202n_l0rygzv89o upgrade208;
		private static readonly hv9v202n_l0rygzv89o upgrade209;
		private static readonly hv9v202n_l0rygzv89o upgrade210;
		private static readonly hv9v202n_l0rygzv89o upgrade211;
		private static readonly hv9v202n_l0rygzv89o upgrade212;
		private static readonly hv9v202n_l0rygzv89o upgrade213;
		private static readonly hv9v202n_l0rygzv89o upgrade214;
		private static readonly hv9v202n_l0rygzv89o upgrade215;
		private static readonly hv9v202n_l0rygzv89o upgrade216;
		private static readonly hv9v202n_l0rygzv89o upgrade217;
		private static readonly hv9v202n_l0rygzv89o upgrade218;
		/// <summary>
		/// Equals the version of the last list entry, which is 218.0 with the entries below.
		/// </summary>
		private static readonly System.Version latestVersion;
		/// <summary>
		/// One major version below the first entry, which is 177.0 with the entries below.
		/// </summary>
		private static readonly System.Version minimumVersion;

		static UpgradeActionFactory()
		{
			// Every step except five wraps a single action instance through the params
			// constructor. Adding a step takes a new field, a line here, and an AddUpgradeAction
			// call below in ascending position.
			upgrade178 = new UpgradeAction(new System.Version("178.0"), new f9i68z7qdn89uu[] { new agenyjwpbjok() });
			upgrade179 = new UpgradeAction(new System.Version("179.0"), new f9i68z7qdn89uu[] { new gbriyxzloxki() });
			upgrade180 = new UpgradeAction(new System.Version("180.0"), new f9i68z7qdn89uu[] { new f6g02fihrhfg() });
			upgrade181 = new UpgradeAction(new System.Version("181.0"), new f9i68z7qdn89uu[] { new tf93zijs4lww() });
			upgrade182 = new UpgradeAction(new System.Version("182.0"), new f9i68z7qdn89uu[] { new u4k0oa7o600n() });
			upgrade183 = new UpgradeAction(new System.Version("183.0"), new f9i68z7qdn89uu[] { new v06xehlkjh7e() });
			upgrade184 = new UpgradeAction(new System.Version("184.0"), new f9i68z7qdn89uu[] { new my_a7wlde3tn() });
			upgrade185 = new UpgradeAction(new System.Version("185.0"), new f9i68z7qdn89uu[] { new wbqm7pqdrrq4() });
			upgrade186 = new UpgradeAction(new System.Version("186.0"), new f9i68z7qdn89uu[] { new ea0f8bdc90vd() });
			upgrade187 = new UpgradeAction(new System.Version("187.0"), new f9i68z7qdn89uu[] { new tn1vpxe9trtd() });
			upgrade188 = new UpgradeAction(new System.Version("188.0"), new f9i68z7qdn89uu[] { new kobce4_g49nc() });
			upgrade189 = new UpgradeAction(new System.Version("189.0"), new f9i68z7qdn89uu[] { new maspsun3rmge() });
			upgrade190 = new UpgradeAction(new System.Version("190.0"), new f9i68z7qdn89uu[] { new fg3emym04qiv() });
			upgrade191 = new UpgradeAction(new System.Version("191.0"), new f9i68z7qdn89uu[] { new t0bn2op5x1f6() });
			// Steps 192, 196, 199, 202 and 205 pass a string array. That picks the string[]
			// constructor and gives one action that runs only the read query in UpgradeActionData.
			upgrade192 = new UpgradeAction(new System.Version("192.0"), UpgradeActionData.DummyUpgradeCommand);
			upgrade193 = new UpgradeAction(new System.Version("193.0"), new f9i68z7qdn89uu[] { new v418frattujt() });
			upgrade194 = new UpgradeAction(new System.Version("194.0"), new f9i68z7qdn89uu[] { new t_7937utn358() });
			upgrade195 = new UpgradeAction(new System.Version("195.0"), new f9i68z7qdn89uu[] { new fx64da5yupae() });
			upgrade196 = new UpgradeAction(new System.Version("196.0"), UpgradeActionData.DummyUpgradeCommand);
			upgrade197 = new UpgradeAction(new System.Version("197.0"), new f9i68z7qdn89uu[] { new fybzmgsqtcp8() });
			upgrade198 = new UpgradeAction(new System.Version("198.0"), new f9i68z7qdn89uu[] { new azrm471onfb2() });
			upgrade199 = new UpgradeAction(new System.Version("199.0"), UpgradeActionData.DummyUpgradeCommand);
			upgrade200 = new UpgradeAction(new System.Version("200.0"), new f9i68z7qdn89uu[] { new qiasarpxmwr9() });
			upgrade201 = new UpgradeAction(new System.Version("201.0"), new f9i68z7qdn89uu[] { new q7mgyhpjyl9k() });
			upgrade202 = new UpgradeAction(new System.Version("202.0"), UpgradeActionData.DummyUpgradeCommand);
			upgrade203 = new UpgradeAction(new System.Version("203.0"), new f9i68z7qdn89uu[] { new o3212i5qnvbj() });
			upgrade204 = new UpgradeAction(new System.Version("204.0"), new f9i68z7qdn89uu[] { new x7_qvgj9m8z4() });
			upgrade205 = new UpgradeAction(new System.Version("205.0"), UpgradeActionData.DummyUpgradeCommand);
			upgrade206 = new UpgradeAction(new System.Version("206.0"), new f9i68z7qdn89uu[] { new ls26k9em02mv() });
			upgrade207 = new UpgradeAction(new System.Version("207.0"), new f9i68z7qdn89uu[] { new gs7k2kz47khd() });
			upgrade208 = new UpgradeAction(new System.Version("208.0"), new f9i68z7qdn89uu[] { new fdx3bn0nwobx() });
			upgrade209 = new UpgradeAction(new System.Version("209.0"), new f9i68z7qdn89uu[] { new yjwxzrl_ucc0() });
			upgrade210 = new UpgradeAction(new System.Version("210.0"), new f9i68z7qdn89uu[] { new d2slkhi3mq6v() });
			upgrade211 = new UpgradeAction(new System.Version("211.0"), new f9i68z7qdn89uu[] { new cctzafjhi7et() });
			upgrade212 = new UpgradeAction(new System.Version("212.0"), new f9i68z7qdn89uu[] { new n56x1qb6qv4h() });
			upgrade213 = new UpgradeAction(new System.Version("213.0"), new f9i68z7qdn89uu[] { new fh0icn6xxyqp() });
			upgrade214 = new UpgradeAction(new System.Version("214.0"), new f9i68z7qdn89uu[] { new ef0jhr8m_oea() });
			upgrade215 = new UpgradeAction(new System.Version("215.0"), new f9i68z7qdn89uu[] { new mvyd7dxez9au() });
			upgrade216 = new UpgradeAction(new System.Version("216.0"), new f9i68z7qdn89uu[] { new ap_pn0xagfu9() });
			upgrade217 = new UpgradeAction(new System.Version("217.0"), new f9i68z7qdn89uu[] { new aa21ag6bayz0() });
			upgrade218 = new UpgradeAction(new System.Version("218.0"), new f9i68z7qdn89uu[] { new lwzffi8dx8u5() });

			// Must be created before the AddUpgradeAction calls, which add to it without a null
			// check.
			UpgradeActions = new List<hv9v202n_l0rygzv89o>();
			// Append order matters: Last() and First() below read the ends of this list, not its
			// highest or lowest version. GetUpgradeActions does not depend on this order because
			// it sorts.
			AddUpgradeAction(upgrade178);
			AddUpgradeAction(upgrade179);
			AddUpgradeAction(upgrade180);
			AddUpgradeAction(upgrade181);
			AddUpgradeAction(upgrade182);
			AddUpgradeAction(upgrade183);
			AddUpgradeAction(upgrade184);
			AddUpgradeAction(upgrade185);
			AddUpgradeAction(upgrade186);
			AddUpgradeAction(upgrade187);
			AddUpgradeAction(upgrade188);
			AddUpgradeAction(upgrade189);
			AddUpgradeAction(upgrade190);
			AddUpgradeAction(upgrade191);
			AddUpgradeAction(upgrade192);
			AddUpgradeAction(upgrade193);
			AddUpgradeAction(upgrade194);
			AddUpgradeAction(upgrade195);
			AddUpgradeAction(upgrade196);
			AddUpgradeAction(upgrade197);
			AddUpgradeAction(upgrade198);
			AddUpgradeAction(upgrade199);
			AddUpgradeAction(upgrade200);
			AddUpgradeAction(upgrade201);
			AddUpgradeAction(upgrade202);
			AddUpgradeAction(upgrade203);
			AddUpgradeAction(upgrade204);
			AddUpgradeAction(upgrade205);
			AddUpgradeAction(upgrade206);
			AddUpgradeAction(upgrade207);
			AddUpgradeAction(upgrade208);
			AddUpgradeAction(upgrade209);
			AddUpgradeAction(upgrade210);
			AddUpgradeAction(upgrade211);
			AddUpgradeAction(upgrade212);
			AddUpgradeAction(upgrade213);
			AddUpgradeAction(upgrade214);
			AddUpgradeAction(upgrade215);
			AddUpgradeAction(upgrade216);
			AddUpgradeAction(upgrade217);
			AddUpgradeAction(upgrade218);

			// With 218.0 appended last, latestVersion is 218.0; appending an older step after it
			// would make this report that older version instead.
			latestVersion = UpgradeActions.Last().Version;
			// The first entry is 178.0, so Major 178 minus 1 gives 177.0. The list must be
			// non-empty here, since First() throws on an empty list.
			minimumVersion = new Version(UpgradeActions.First().Version.Major - 1, 0);
		}
		
		/// <summary>
		/// Returns the steps strictly after fromVersion and up to and including toVersion, in
		/// ascending order. For example, 180.0 to 183.0 yields 181.0, 182.0 and 183.0.
		/// </summary>
		internal static System.Collections.Generic.IEnumerable<hv9v202n_l0rygzv89o> GetUpgradeActions(System.Version fromVersion, System.Version toVersion)
		{
			var currentVersion = fromVersion;
			var targetVersion = toVersion;

			var upgradeActions = new List<hv9v202n_l0rygzv89o>();
			// A target at or below the start, such as 183.0 to 180.0 or 183.0 to 183.0, returns an
			// empty list rather than any steps.
			if (targetVersion <= currentVersion)
				return upgradeActions;

			// The lower bound is exclusive, so the step equal to fromVersion is left out. From
			// 180.0.5 the step 180.0 is skipped because it compares lower, while a target of 218.5
			// still includes 218.0. A new list is built on each call, so adding or removing items
			// in the result does not change UpgradeActions.
			upgradeActions = UpgradeActions.Where(o => o.Version > currentVersion && o.Version <= targetVersion).OrderBy(o => o.Version).ToList();
			return upgradeActions;
		}

		/// <summary>
		/// Highest step version as read in the static constructor, 218.0 with the current list.
		/// </summary>
		public static Version LatestVersion
		{
			get { return latestVersion; }
		}

		/// <summary>
		/// One major version below the first step, 177.0 here. It is computed once, so later edits
		/// to UpgradeActions do not change it.
		/// </summary>
		public static Version MinimumVersion
		{
			get { return minimumVersion; }
		}

		/// <summary>
		/// A plain append with no ordering or duplicate check, so two steps with the same version
		/// would both be returned by GetUpgradeActions.
		/// </summary>
		private static void AddUpgradeAction(hv9v202n_l0rygzv89o upgradeAction)
		{
			UpgradeActions.Add(upgradeAction);
		}

		private static class UpgradeActionData
		{
			/// <summary>
			/// A single read-only query on the Version table, used for steps that change nothing in
			/// the schema. Every call site shares this same array instance.
			/// </summary>
			public static readonly string[] DummyUpgradeCommand = new[] { @"SELECT * FROM Version" };
		}
	}
}
