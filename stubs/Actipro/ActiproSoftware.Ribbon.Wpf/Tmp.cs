namespace ActiproSoftware.Windows.Controls.Ribbon.Collections { internal class TmpNs {} } namespace ActiproSoftware.Windows.Controls.Ribbon.Controls.Primitives { internal class TmpNs {} }
