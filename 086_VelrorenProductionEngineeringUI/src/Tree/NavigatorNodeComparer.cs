/*
 * Orders INavigatorNode objects by DisplayName through an alphanumeric comparer; TreeItemViewModel
 * uses it as the CustomSort for sorted child views.
 */
using System.Collections;

namespace Velroren.Production.Engineering.UI.Tree
{
	public class NavigatorNodeComparer : IComparer
	{
		private readonly AlphaNumericComparer _alphaNumericComparer;

		public NavigatorNodeComparer()
		{
			_alphaNumericComparer = new AlphaNumericComparer();
		}

		public int Compare(object x, object y)
		{
			return _alphaNumericComparer.Compare(((INavigatorNode)x).DisplayName, ((INavigatorNode)y).DisplayName);
		}
	}
}
