/*
 * Common base for transaction entries, giving each one a free-text Comments property.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
	public class TransactionEntityItemChangeBase
	{
        public string Comments { get; set; }
	}
}
