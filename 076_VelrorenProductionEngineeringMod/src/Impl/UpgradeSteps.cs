using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl
{
	// Written for the build. UpgradeActionFactory names the step of each schema version 178-218 by a
	// hidden class name that no file declares, and nothing ties these names to the steps in
	// Impl/Upgrade (whose versions are not given). Their commands are hidden: like a hidden SQL text,
	// which resolves to "", each step runs none, and the schema version steps on as the factory says.
	internal abstract class HiddenUpgradeStep : SqlUpgradeActionBase
	{
		protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
		{
			return Enumerable.Empty<string>();
		}
	}

	internal sealed class agenyjwpbjok : HiddenUpgradeStep { }
	internal sealed class gbriyxzloxki : HiddenUpgradeStep { }
	internal sealed class f6g02fihrhfg : HiddenUpgradeStep { }
	internal sealed class tf93zijs4lww : HiddenUpgradeStep { }
	internal sealed class u4k0oa7o600n : HiddenUpgradeStep { }
	internal sealed class v06xehlkjh7e : HiddenUpgradeStep { }
	internal sealed class my_a7wlde3tn : HiddenUpgradeStep { }
	internal sealed class wbqm7pqdrrq4 : HiddenUpgradeStep { }
	internal sealed class ea0f8bdc90vd : HiddenUpgradeStep { }
	internal sealed class tn1vpxe9trtd : HiddenUpgradeStep { }
	internal sealed class kobce4_g49nc : HiddenUpgradeStep { }
	internal sealed class maspsun3rmge : HiddenUpgradeStep { }
	internal sealed class fg3emym04qiv : HiddenUpgradeStep { }
	internal sealed class t0bn2op5x1f6 : HiddenUpgradeStep { }
	internal sealed class v418frattujt : HiddenUpgradeStep { }
	internal sealed class t_7937utn358 : HiddenUpgradeStep { }
	internal sealed class fx64da5yupae : HiddenUpgradeStep { }
	internal sealed class fybzmgsqtcp8 : HiddenUpgradeStep { }
	internal sealed class azrm471onfb2 : HiddenUpgradeStep { }
	internal sealed class qiasarpxmwr9 : HiddenUpgradeStep { }
	internal sealed class q7mgyhpjyl9k : HiddenUpgradeStep { }
	internal sealed class o3212i5qnvbj : HiddenUpgradeStep { }
	internal sealed class x7_qvgj9m8z4 : HiddenUpgradeStep { }
	internal sealed class ls26k9em02mv : HiddenUpgradeStep { }
	internal sealed class gs7k2kz47khd : HiddenUpgradeStep { }
	internal sealed class fdx3bn0nwobx : HiddenUpgradeStep { }
	internal sealed class yjwxzrl_ucc0 : HiddenUpgradeStep { }
	internal sealed class d2slkhi3mq6v : HiddenUpgradeStep { }
	internal sealed class cctzafjhi7et : HiddenUpgradeStep { }
	internal sealed class n56x1qb6qv4h : HiddenUpgradeStep { }
	internal sealed class fh0icn6xxyqp : HiddenUpgradeStep { }
	internal sealed class ef0jhr8m_oea : HiddenUpgradeStep { }
	internal sealed class mvyd7dxez9au : HiddenUpgradeStep { }
	internal sealed class ap_pn0xagfu9 : HiddenUpgradeStep { }
	internal sealed class aa21ag6bayz0 : HiddenUpgradeStep { }
	internal sealed class lwzffi8dx8u5 : HiddenUpgradeStep { }
}
