/*
 * Declares a delegate signature and a generic conversion interface. The delegate takes a shape
 * list plus source and target coordinate systems, returns a shape list, and reports text through
 * an out message.
 */
using Velroren.Production.Engineering.GISNetwork.Data;
using Velroren.Production.Engineering.GISNetwork.Managers;
using Velroren.Production.Engineering.GISNetwork.Shape;
using Velroren.Production.Engineering.GISNetwork.Views;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Velroren.Production.Engineering.GISNetwork
{
    public delegate List<IShape> ConvertDataCallBack(
         List<IShape> shapes,
        ICoordinateSystem fromCrs,
        ICoordinateSystem toCrs,
        out string message);


    /// <summary>
    /// The in/out variance lets a converter for a base source type serve where a derived source is
    /// expected, and one yielding a derived target serve where a base target is expected.
    /// </summary>
    public interface IConverter<in SourceType, out TargetType>
    {
        TargetType Convert(SourceType sourceType);
    }
}
