using System;
using System.Runtime;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using OFMCalcEngine;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Linguacode;

/// <summary>
/// Wraps an OFM command provided by a type entry in a plug-in so that it is possible to
/// indicate when the command may be enabled and to handle click events.
/// </summary>
public partial class PlugInTypeCommandInfo : IDisposable
{
    #region Fields

    internal unsafe COfmProperty* _pProperty;

    /// <summary>
    /// Caption of the command.
    /// </summary>
    protected String _name;

    /// <summary>
    /// Delegate bound to the OnClick method of the command.
    /// </summary>
    protected DelegateRouter<Velroren.Production.Ofm.Api.PlugIn.ExecuteAction> clickRouter;

    /// <summary>
    /// Delegate bound to the OnMayBeEnabled method of the command.
    /// </summary>
    protected DelegateRouter<Velroren.Production.Ofm.Api.PlugIn.MayBeEnabledDelegate> enabledRouter;

    /// <summary>
    /// System command that invokes the command.
    /// </summary>
    protected OfmTypeCommand _typeCommand;

    /// <summary>
    /// Source of the type.
    /// </summary>
    protected IOfmTypeSource _typeSource;

    /// <summary>
    /// Property used to display invocation parameter.
    /// </summary>
    protected PlugInAnalysisPropDisplay _typeSourceProperty;

    #endregion Fields
    #region Properties

    /// <summary>
    /// Caption of the command.
    /// </summary>
    public String Name
    {
        get { return this._name; }
    }

    public unsafe COfmProperty* Property
    {
        get { return this._pProperty; }
    }

    #endregion Properties
    #region Methods

    public void Click()
    {
        // Raises the click delegate with the type source as sender and no event arguments.
        this.clickRouter.Raise(this._typeSource, null);
    }

    public unsafe Boolean IsEnabled
    {
        get
        {
            // A command with no MayBeEnabled handler is always enabled.
            if (this._typeCommand.MayBeEnabled != null)
            {
                try
                {
                    var result = this.enabledRouter.Raise(this._typeSource, null);
                    // A null result counts as enabled; any other value goes through
                    // Convert.ToBoolean, and a failed conversion lands in the catch below.
                    return (null == result ? true : Convert.ToBoolean(result));
                }
                catch (Exception e)
                {
                    IStatus messageCenterStatus = CPluginManager.Instance().GetMessageCenterStatus();
                    messageCenterStatus.SignalException(e);
                    // Uses the inner exception's message when there is one, otherwise the outer
                    // message.
                    messageCenterStatus.SignalError(new string(Module1.aqu()), this._typeSource.ToString(), ((e.InnerException != null) ? e.InnerException.Message : e.Message));
                    // A failing check disables the command rather than throwing out of the getter.
                    return false;
                }
            }
            return true;
        }
    }

    #endregion Methods
    #region IDisposable Methods

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
    {
        // Only an explicit Dispose call does cleanup; the finalizer path (false) does nothing.
        if (disposing)
        {
            this.DisposeManaged();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion IDisposable Methods
}
