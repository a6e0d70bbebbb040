using System;
using System.ComponentModel;
using System.Drawing;

namespace Velroren.Production.Gis.ToolBar
{
   using Data;

   ///<summary>
   /// The base/common interface for all Controls. 
   ///</summary>
   public interface IControl
   {
      /// <summary>
      /// Called every time the value of the control is changed.
      /// </summary>
      /// <param name="sender">Parts that called this function.</param>
      /// <param name="e">EventArgs</param>
      void Click(object sender, EventArgs e);


      /// <summary>
      /// A wrapper to the class implementing IControlCommand. This way the functional class is 
      /// pure functional and no UI information leak into it.
      /// </summary>
      IControlCommand Command
      { get; set; }

      /// <summary>
      /// Pointer to the potentially corresponding UI element.
      /// </summary>
      object UIControl
      { get; set; }
      
	  /// <summary>
      /// The enabled flag. If true the button is enabled in the UI, otherwise disabled.
      /// </summary>
      bool Enabled
      { get; set; }

      /// <summary>
      /// The name on this control in the MODUI (e.g. cmdSelectTool).
      /// </summary>
      string Name
      { get; set; }

      /// <summary>
      /// The tip attribute i.e. the Tool Tip for the control.
      /// </summary>
      string Tip
      { get; set; }

      /// <summary>
      /// The caption attribute i.e. the text showed on the control.
      /// </summary>
      string Caption
      { get; set; }

      /// <summary>
      /// The visible flag. If false the control element will not be displayed.
      /// </summary>
      bool Visible
      { get; set; }

      /// <summary>
      /// The category of this control in the MODUI. 
      /// </summary>
      string Category
      { get; set;}


      /// <summary>
      /// The target part(s) of this control [ComponentTarget]. 
      /// </summary>
      ComponentTarget Target
      { get; set;}


      /// <summary>
      /// Read-only category with no setter.
      /// </summary>
      string GlobalCategory
      { get;}


      /// <summary>
      /// The bitmap file attributed of the control. This files will be loaded when the control is used
      /// in a gui. 
      /// </summary>
      Bitmap BitMap
      {
         get;
         set;
      }

      /// <summary>
      /// The cursor shown while the control is used.
      /// </summary>
      object Cursor
      {
         get;
         set;
      }

      /// <summary>
      /// Marks a control that stays active as a tool rather than firing once.
      /// </summary>
      bool Tool
      {
         get; 
         set; 
      }
   }
}
