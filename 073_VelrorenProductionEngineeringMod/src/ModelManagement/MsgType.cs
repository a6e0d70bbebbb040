namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement
{
  /// <summary>
  /// Message kinds exchanged with the web view; values depend on declaration order, so append new
  /// kinds at the end.
  /// </summary>
  public enum MsgType
  {
    WebAppReady,
    NewToken,
    WaitForToken,
    StartPublishCase,
    StartPublishJobs,
    PublishDone,
    OpenModel,
    CloseDialog,
    Progress,
    Error,
    NeedFix,
    NeedConfirm,
    StartPublishAsCase,
    Confirmed,
    ModelInfo,
    JobInfo,
    NetworkWithConnectedWells,
    ModelFilesFromDesktop,
    // The kinds the desktop (063) opens the model management pages and publishes with.
    DelfiRead,
    DelfiSaveAs,
    DelfiAuthorizeUrl,
    PublishNewVersion,
    UploadInitialCase
  }
}
