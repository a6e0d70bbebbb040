/*
 * Declares a comment item placed among the equipment, holding its text content and display
 * settings such as colors, font name, font size and characters per line.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  public interface IImplComment : IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplComment>
  {
    /// <summary>
    /// The integer settings declare int.MinValue as their default, a value far outside any ordinary
    /// color or line width. FontSize is a double and uses NaN instead.
    /// </summary>
    [DefaultValue(int.MinValue)]
    int BackgroundColor { get; set; }

    [DefaultValue(int.MinValue)]
    int CharactersPerLine { get; set; }

    [DefaultValue("")]
    string Content { get; set; }

    [DefaultValue(int.MinValue)]
    int FontColor { get; set; }

    [DefaultValue("")]
    string FontName { get; set; }

    [DefaultValue(double.NaN)]
    double FontSize { get; set; }
  }
}
