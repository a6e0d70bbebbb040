/*
 * Maps a sub-code string to a property name through one lookup method.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IPropertyNameFromSubCode
	{		
		string GetPropertyName(string subCode);
	}
}
