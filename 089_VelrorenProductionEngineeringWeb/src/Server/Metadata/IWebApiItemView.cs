/*
 * Declares the ten get-only IWebApiProperty descriptors of the ItemView metadata type, on top of
 * IWebApiType.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata 
{
/// <summary>
/// Type: ItemView
/// </summary>
public interface IWebApiItemView   : Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem.IWebApiType  {
        IWebApiProperty FolderView {get;} 
        IWebApiProperty NetworkView {get;} 
        IWebApiProperty AssociatedNode {get;} 
        IWebApiProperty Name {get;} 
        /// <summary>
        /// X, Y, X1 and Y1 are four distinct descriptors, used as named. Nothing in the interface
        /// relates one pair to the other.
        /// </summary>
        IWebApiProperty X {get;} 
        IWebApiProperty Y {get;} 
        IWebApiProperty X1 {get;} 
        IWebApiProperty Y1 {get;} 
        IWebApiProperty AnnotationOptions {get;} 
        IWebApiProperty AnnotationLocation {get;} 


    }
}
