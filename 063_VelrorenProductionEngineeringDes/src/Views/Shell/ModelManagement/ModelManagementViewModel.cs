/*
 * Supplies an embedded web view with its start page and a window title, both chosen by the MsgType
 * fixed at construction. The configuration service that holds the page addresses is looked up from
 * ServiceDirectory on first use and then reused. DelfiRead gets the open title; every other type
 * gets the publish title.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Desktop.Views.Shell.ModelManagement
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.CommonInterfaces;
    using Velroren.Production.Engineering.Model.Cloud;
    using Velroren.Production.Engineering.Model.Cloud.Model;
    using Velroren.Production.Engineering.Model.Cloud.ModelManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    /// <summary>
    /// Represents a view model for the model management embedded view.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ModelManagementViewModel : ViewModel, IWebViewInteraction
    {
        /// <summary>
        /// Set once in the constructor; drives both GetSourceUri and Title.
        /// </summary>
        private readonly MsgType _msgType;
        private IModelManagementConfigurationService _modelManagementConfigService;

        /// <inheritdoc cref="IWebViewInteraction.MessageType"/>
        public MsgType MessageType => this._msgType;

        /// <inheritdoc cref="IWebViewInteraction.GetSourceUri"/>
        public Uri GetSourceUri()
        {
            // For example, DelfiSaveAs loads DelfiPublishAsUrl and DelfiAuthorizeUrl loads
            // DelfiPublishUrl. Any unlisted MsgType throws ArgumentOutOfRangeException, and a
            // configured value that is not a valid absolute URI makes the Uri constructor throw.
            return
                this.MessageType switch
                {
                    MsgType.DelfiRead => new Uri(this._svcModelManagementConfig.DelfiOpenUrl),
                    MsgType.DelfiSaveAs => new Uri(this._svcModelManagementConfig.DelfiPublishAsUrl),
                    MsgType.DelfiAuthorizeUrl => new Uri(this._svcModelManagementConfig.DelfiPublishUrl),
                    _ => throw new ArgumentOutOfRangeException()
                };
        }

        /// <param name="msgType">Describe the type of action the view will perform</param>
        public ModelManagementViewModel(MsgType msgType)
        {
            this._msgType = msgType;
        }

        /// <inheritdoc />
        public override string Title => this.MessageType == MsgType.DelfiRead ? CoreStrings.OpenProjectFromModelManagement : CoreStrings.PublishProjectToModelManagement;

        /// <summary>
        /// The first read calls ServiceDirectory and stores the result, and later reads reuse it. A
        /// null result is not stored, so the lookup repeats on the next read.
        /// </summary>
        private IModelManagementConfigurationService _svcModelManagementConfig => this._modelManagementConfigService
            ?? (this._modelManagementConfigService = ServiceDirectory.GetService<IModelManagementConfigurationService>());

    }
}
