/*
 * Action and rule contracts: each runs against an INuTransaction and returns further rules, so one
 * step can yield follow-up rules.
 */
namespace Velroren.Production.Engineering.Desktop.Services.Presentation
{
	using System.Collections.Generic;
	using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

	public interface IDomainAction
	{
		IEnumerable<IDomainRule> Execute(INuTransaction t);
	}

	public interface IDomainRule
	{
		IEnumerable<IDomainRule> Execute(INuTransaction t);
	}
}
