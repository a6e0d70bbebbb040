namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string SaveAsTemplateFailed {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("g56SMMpwJigXSWb4nB1w/iOfCujtnwWjV6Uh3EEIP7ihdpnPmOiqUV1rRHnWIX3d", 23495), resourceCulture);
            }
        }
        
        public static string SaveAsTemplateSuccessful {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("jidYKHSOy/50J7nMCqdXTMqvIshYUoQoiNvYJ148QZ2b9x9XjQmEAX+cgjbT+NjU", 62083), resourceCulture);
            }
        }
        
        public static string SaveAsWithEllipses {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("116SnqVyE9U7WkGV9BzblIGGTqwFmpeOBwX0SBBPIzSYCuqTa5WuayyaCHyjcS9l", 25134), resourceCulture);
            }
        }
        
        public static string SaveAsWorkspace {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("JgooUg0sve/hLufPxSDk9LNugnx+ShbU/3p2dAOWbE3b2815Fd2mIZzoXy7vz84E", 57475), resourceCulture);
            }
        }
        
        public static string SaveAsWorkspace_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Zc3Z63Va06APBX3xbgisriEKKWHkx8N0vD4ryPvKxr478BUjT38V1dv/QXVL9Dys", 13234), resourceCulture);
            }
        }
        
        public static string SaveDateCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("HYZs7vOOD8ISh+bhLq9yIy4f1WXk1JTAW1ljnAbePKW1QnmSKj67uSsMmArGRu/n", 17133), resourceCulture);
            }
        }
        
        public static string SaveProject {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("qivRZYEFPdmZJxGKuAJSM4tTmX3hDf9a+z8aMtOFJJdP+NUC6dGUExw0tbu2Nsun", 30212), resourceCulture);
            }
        }
        
        public static string SaveProjectFailed {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("9bZozZGmjIw2Ab2GErraxGPzhUDecVtJWpXUTQyDxIfknv3U0FU1nMnEFtJd9jVo", 4850), resourceCulture);
            }
        }
        
        public static string SaveWorkspace_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("rE7h2X/LMsxrAO0WXumhYIFBYt0VKyAun0p2NhAZoJ00KrZ9AtspQ6/LBogkRsAX", 39308), resourceCulture);
            }
        }
        
        public static string SaveWorkspaceCancelled {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("YDnNthne6wPtQIppojlBkuMgHyMHuRv2vRt3D1EDwq02TE/6iGEXFEJvr7H6ii1d", 6792), resourceCulture);
            }
        }
        
        public static string SaveWorkspaceFailed {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("NovmJ7gf6t4d8cIR8QCpUfCPgJzxOP0X5I/XBl1pY3DyQPo8qyH0S6i/kLx3WjJn", 24596), resourceCulture);
            }
        }
        
        public static string SaveWorkspaceSuccessful {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("WuVK4PeVcF8bM4rouv3jw0Mo90wHBO34Mg1bHeU87qNKIqXR41tN5p7rI8V5IIl8", 24191), resourceCulture);
            }
        }
        
        public static string SavingWorkspace {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("1g0AZkYiLewMqLj7RULCDogO7u3+fTJaY3yB8KeXsfyNCxBww6o6e7m4r044nhPQ", 64719), resourceCulture);
            }
        }
        
        public static string SBranchDebugNumbersCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("iDHTtZ/WXvNK/gqpCqG1lbJQdbmN+hj8501s65dbYNCgCX+mm//uxo3dIBb34fZPbypBadgQIw==", 54648), resourceCulture);
            }
        }
        
        public static string SBranchVerbosityCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Nt5lOO+qTVlNgCGf6vfB7D0cxxGrPRWpWrWzmxYQFBOGAKnU6RIPNs3sNNJFt8h3", 5118), resourceCulture);
            }
        }
        
        public static string Scaler {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("0ri6CuoT18b9Gwmr/ZZCikND9K8wiFtM4+zM9Mxet7dJt03sD6f3iiLgxJ2IkyZ9", 35311), resourceCulture);
            }
        }
        
        public static string Schedule {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("GOkHxq1Aw0NegpR5HB56qpE1vk2NCA83THzYWDkCyqw9hYwXns1wpU1WeF5TFA==", 7224), resourceCulture);
            }
        }
        
        public static string ScreenDiameter {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("OjpcncyVK4A6Z3+1U/X8uNMKxxSv0cWMNFhLqAvWuBBMu0rmvO3cjjvm7x/ZvS0T", 45330), resourceCulture);
            }
        }
        
        public static string SeabedDepth {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("KZ0H6Iu6NM3E8zwSiqSsdP2/fAekqw5A986RmyCwxV0Mg79Lk96NZGtCZK44bwUB", 63353), resourceCulture);
            }
        }
        
        public static string SeabedTemperature {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("6+4hXmM0/qtExiNJs/6qJehUtZuAmFecHc/KPMmWh9caYF9NEhxMy1Lh7z5noAul", 57916), resourceCulture);
            }
        }
        
        public static string Search {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("2Q2tqR1K7L5tIJ66D3D1PHUJHJaM6BkckTyvR+xsUoyJ0aUqzUyn76pvKeV5wKrd", 44030), resourceCulture);
            }
        }
        
        public static string SearchEnter {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("NDxusgGTbkiMcjE73Dxzz0gOub4lBqdFaLdaHjLc1TKu6DWEoSeX+ScJf3GP1Shg", 33309), resourceCulture);
            }
        }
        
        public static string SearchMap_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("KaXvfeXm6PFTPK+Anvbl9nZNl+w8czBIvzXJs/jB3+AU1enSMuedk1OxPe06LdRiLpDOx4FbKr2lC05SZKC8tA==", 17917), resourceCulture);
            }
        }
        
        public static string SearchNoMatches {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("x3BLqM9DM3cjJW0KznmBGNgzPa9FXUIBsJBvdsZ8tkJQGrerhaX01kJGK/tWpxWR", 22657), resourceCulture);
            }
        }
        
        public static string SearchTypeToFilter {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("/0p8boyCXvWMbXyWDVNlpmvdtQT489cgiUv8kel1XXHtSSKkP9XHZWbVG4nuM8hu3/7kUx4/9eek", 27183), resourceCulture);
            }
        }
        
        public static string SearchUp {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("PcPCbrYQ4Jdw4CWqUDzCPdk05W7u2q21WVDCtPX7XrYAP36HcOrIT6mqHrvIxxu7", 55119), resourceCulture);
            }
        }
        
        public static string SeaWaterGradient_GOM {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("y+3Pyvk/T27ZEVXtkY6j/QmXUjTrfJb7YJMxDfPFLiJ2sz/rZ4QU4iDxTOn7JK2l", 46551), resourceCulture);
            }
        }
        
        public static string SeaWaterGradient_NSea {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("wZG/O+ey7HIiRm2PC+HCWQbOmwe7P/59DbA4wRr7XK1AEqxiOR828AOt7i66tbFw", 42955), resourceCulture);
            }
        }
        
        public static string SeaWaterGradient_OffshoreBrazil {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("C74hAPlpr/6yeZ02yiwhjQt8PU1Ia8dYsMQV2C09OQv5TpwUr8FBPCttvIIg7WI5", 53189), resourceCulture);
            }
        }
        
        public static string SeaWaterGradient_UserDefined {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("n7PbqAHSZ2KVeRCUkSTXaJNZmbPq2L26Vr7IE3O6KuQUnqjMr+Af9OilD1YCnFPq", 27756), resourceCulture);
            }
        }
        
        public static string SeaWaterGradient_WAfrica {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("83UmRD8otSVzQjGaHmQt/Sr82DG1G2AJ7f8TNGPC7rW9wRs1EuCg2FeZKlYZ4RIM", 46599), resourceCulture);
            }
        }
        
        public static string SeaWaterGradient_WAustralia {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("rN3cW7LxT10TfS01yCw0Hoytw1O5U1nySkAD+9j56OuXld8zK2hN07sFD9v4vrxe", 15380), resourceCulture);
            }
        }
        
        public static string SectionalViewStyle {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("KY0F6Iu2Nsd8xKeqJuSqqf2xoologK24+C7XXdc7ws7qP5Nc/RJxnPQsv0jIAt7f+Nd6eBzeNz5CJYkfXT6MunQ==", 51733), resourceCulture);
            }
        }
        
        public static string SectionalViewStyle_Full {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("GzQR0HdDPMF8BWWsOw1wJ8aD272MCGLR863mKv0eFhjP4ZYdamadY3hfXFtpgFnV", 7554), resourceCulture);
            }
        }
        
        public static string SectionalViewStyle_Half {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("NxsFLF4ztTPqPsGLPqLLAsfUvo40RlPFXCbUQ2dcAASRajkobQ6gF+enjktP7BbO", 49726), resourceCulture);
            }
        }
        
        public static string SectionalViewStyle_Quarter {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("1ckbAUIWraL7yXZJphD9rX0xd8kbrEBwN1QoJq/gjCusw5HdbWFPMTYW/wTKY1u9", 48691), resourceCulture);
            }
        }
        
        public static string SectionalViewStyle_SimplifiedHalf {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("jDyWMl1na9fL8UcZrl3j1OeqpMHV8a+udjC9n7sO6mtRjmZUK3W/OIG4w5H94vVS", 14894), resourceCulture);
            }
        }
        
        public static string SectionalViewStyle_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ZstvTjCubKKefAfy9kY5zFuPMDFlOieITfRTLL1IDwQX0n/IFfYdmah1njZ4KMuSna1aOeAdsmHvt9wTtgCuSA==", 35424), resourceCulture);
            }
        }
        
        public static string SectionType {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ABA82/RFA4U1JhUCBDBVXpEZybe4p4AmfHs2rE2X8i1V/gB5Sm8ZQG7k2XPtJNIX", 7575), resourceCulture);
            }
        }
        
        public static string SectionType_Casing {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("oDjy0/NM6qQ9HXe6oSHV2Qps7Yh30wbOKm+NiQCFLX4AsTptB6glLFVktSDMmFVg", 8437), resourceCulture);
            }
        }
        
        public static string SectionType_Liner {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("zz3HAOwO/8YvBfpcoizarDL69SfvmrC8H4TWG3BZsE35QCkb8Jh1w/IDAF9FND8R", 36071), resourceCulture);
            }
        }
        
        public static string SectionType_OpenHole {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("5pzz30WMK3H245A26TwK04mokyLqpNftWJECBeJ6JkJp/l2yxtEICK9ZyHARQvX8", 26945), resourceCulture);
            }
        }
        
        public static string SegmentsPerPipeCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("DoM+4cj+UKkvCThzJUGFavHax22gr7y6fAsEGzqCwpqnPOtEGg2qcUvfl5iDOZRB", 6759), resourceCulture);
            }
        }
        
        public static string Select {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("zIgHtXa/cnFpxQik83d58FiMT7VYRn3JyKcTcx0ZZ/0=", 60973), resourceCulture);
            }
        }
        
        public static string SelectAll {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Unsb5LhsCuTt9TFSuXwR8zM66WZ0i6ZiPrpFPpc//i8=", 17181), resourceCulture);
            }
        }
        
        public static string SelectCases {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("fwLnpN47LEWCqMqEhO+TuBS7NY+urrXCJ5CbnOtwhwOkUPV4zbHIT5TWjNrv2+Ct", 30195), resourceCulture);
            }
        }
        
        public static string selected {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("KUdZRfYjfYxeaymKKtgg4uL1aMEs69NVdzyw4ELlQwk=", 64714), resourceCulture);
            }
        }
        
        public static string SelectedBranch {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("lp/fuoeBOLbnp+qYWhJzjYzo+Lxs9zjRw3UotlC/zyCJUpJ1QtwPBghM9laEygQr", 47730), resourceCulture);
            }
        }
        
        public static string SelectedCase {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("09algqsDKelhmiVIW2paMSNRYhTyLQ4w2gNBGbW7iW1sx+EcKan1SevoGx5CWDF9", 23973), resourceCulture);
            }
        }
        
        public static string SelectedItemIsInActiveErrorMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("AN4u1eXZMuu57wkIxPlMnCFn4mKk7JYIlzUPEoyPD44GAbwfKKbH4YtQEBTIp6kIvwvfk1+3LSPHNZf8Gkq25wbde84chQ==", 34417), resourceCulture);
            }
        }
        
        public static string SelectedItemPropertiesPrefix {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("cqkjKfIamS48JOxLljHGLnOLnOh5zvhJx8hQeUEAR8t5xfU5bq8OC1rfhpxeLCzi", 61027), resourceCulture);
            }
        }
        
        public static string SelectedItemsCount {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("3xbKDJG5TxmN1kDuouK7jsT6+51YFdi2T9QjUb++TFg=", 8217), resourceCulture);
            }
        }
        
        public static string SelectedItemTypeName {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("hW9O+vIiuaVc8BeB30fNORyDz4PE7azFXMmHPXvN+/wtp/4oVAHSBNRmvlBcYuJE5FbSoz+CGs8=", 27079), resourceCulture);
            }
        }
        
        public static string SelectFileForImport {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("aQO/D/jxbVaJis7bx2InsnJCb6ccRoDad/XnHOR9tnVukdc1f4IdMS+IQhI1bgUljEKhsl/gxRY=", 47678), resourceCulture);
            }
        }
        
        public static string SelectFirstItem {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("nYEvXGv5d4WPxfeusoW3+FcMZBetsT+fbLi0aSS7q5ySQV/9x0Y/IYUqgdBnMlXx", 12334), resourceCulture);
            }
        }
        
        public static string SelectItemFromList {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("KB9fSDNgrL2uHw58P54vQX5HUFRSK6jJbD+ZKMiEAV32fGtup/Y+YfIOBCJi+tP4", 3093), resourceCulture);
            }
        }
        
        public static string SelectLastItem {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("uQrPfbFCvFQONuNCfFYpetTnISKUhLMzyjEMdBL2EM7WPyuH7qjdmlkuXOMMk14q", 36287), resourceCulture);
            }
        }
        
        public static string SelectMasterComponentModifyList {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("xIZcZ/nxZNHyNWJFCamkzH6kZdzEVcFZAJ6+SrumMKDsBxpuddl8YPu/gXqwTkeP+SQ/dTN6HnZ3vEhsKyCK7A==", 6945), resourceCulture);
            }
        }
        
        public static string SelectNextItem {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("44LrBVp79wAS04FnOXv4IeSO8ApUm25b2tImz3hiDHtm80fJHfVc0ZeMf+12CZhN", 35282), resourceCulture);
            }
        }
        
        public static string SelectPreviousItem {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("eyR85Jk34PF52UqdSxj7O/xeY2yArBpP835LKnjeXVK2LV9v+dxi2iJq6W+takDf", 52366), resourceCulture);
            }
        }
        
        public static string SelectShapeFile {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("3K4MtEIOl9eBWLKD+XpJo7hEW9ujdrCmr0xZ1JSOPHCs9SFle1dYA/4nQtD6jWIl", 38484), resourceCulture);
            }
        }
        
        public static string SelectToPublish {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("G6QS49W3RCoCXcT1k4djbhMieZX48OLQWM/DXt5XmTs=", 19550), resourceCulture);
            }
        }
        
        public static string SelectToPublish_Label {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("0WD1239SkOUaWudTV+NhxvoWaeVUuVrJBqCmy/LN068=", 50168), resourceCulture);
            }
        }
        
        public static string SelectToPublishTooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("fnJ6fIl+Qr5bZQ+wLvl43h+TQ6Y3r0ONxhsyXnC2zTn5vRhYpxCt5Ac6+7rV3ken", 35784), resourceCulture);
            }
        }
        
        public static string Sensitivities {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("KLPbqG++Y/JkeRiUqWSLZg4fOEDW3VuNVuEqTjqGuck7g469+qCgkX/onp670cFn", 34971), resourceCulture);
            }
        }
        
        public static string Sensitivity_XValue {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("+R2XrhTWql0zW5MyQefQqF0gkDUL7+1v6HquZ1vamkhJabGyzYawAA==", 19485), resourceCulture);
            }
        }
        
        public static string Sensitivity_YValue {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("KWfnRCYK5omg4bOzOZU9y/X4Bw7v1WFxdoMzd4rOsEaddw==", 4868), resourceCulture);
            }
        }
        
        public static string SensitivityAndCalculatedVariableSame {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("aAEOYzXPuWPAX7EC+6taAd3dtkN3gqj5rF7zF+J+hEIJmYowlmx0ctBtAF5LZQbS", 34124), resourceCulture);
            }
        }
        
        public static string SensitivityCalculatedVariableSame {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("7gJXdW4rJJqCCvq7cHiTgaZ+vdX+7Z5/3Z61llRrmiKzmMv8kvQdfeP3VmBNc3Ex5GlZTKC/W6z7TIud4Mdb8gA9tg==", 37607), resourceCulture);
            }
        }
        
        public static string SensitivityConfiguration {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("cijKMPOw94jqFnpM4QWg9Hwv9N9lwXDgm1NRJOI9yCMHZQSst12H1uil6CPEhsQW9iafgA==", 9404), resourceCulture);
            }
        }
        
        public static string SensitivityData {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("xYxUZTQgibbm3lajwn+Z2N7/s3EyW8MxknUeQBvKa2uyo9jsSjNBK1T9h2Kx3Pel", 10333), resourceCulture);
            }
        }
        
        public static string SensitivityPlotType {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("unOY8iP7OJ6/1ctga+jEdREdUsO2bE3fzCY8E5+eNOklICNpgxz0z0d8zDeUCpml", 53334), resourceCulture);
            }
        }
        
        public static string SensitivityRange {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("1x4a0rXm8qKxyzy0+j1qC2s41AkQ2szJMoznaBB6KcE8pHK9mCOXRxy7H1C1joal", 59037), resourceCulture);
            }
        }
        
        public static string SensitivityRangeOpen {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("MQzpv0CFOJqj9N/eSw1LSh6Xwna7OgX7GBYHMszsnUKUHEMS65jeS8xRffXozzHP", 44275), resourceCulture);
            }
        }
        
        public static string SensitivityValueRangeError {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("MabiON4Z8OMFrvzlT+rZ8ksBaFDvvFKYG10NYpbod72/Whfwg8OSPKTtdvnvaoqm", 35895), resourceCulture);
            }
        }
        
        public static string SensitivityValues {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÑçìñëöëôëöûÔãî÷çñ", 130), resourceCulture);
            }
        }
        
        public static string SensitivityVariable {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("TZCrYVhXpkiDQHCH6XEubxWm34p73bp+nIGOYoGUO9w=", 37522), resourceCulture);
            }
        }
        
        public static string SensitivityVariableMissing {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("uNEdpWn7mGP7P6zFWz+YxGtyGJdSuJY83UPF0rUgs4sjDLISl2fSF0APWhqwn4OK", 9838), resourceCulture);
            }
        }
        
        public static string SensitivityVariableValuesMissing {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("+oc9Kza5gn0Vz/6+dZlswgFc0cVdYOQcTFeviQ8asHAzoSRw0xySBWSvftJMsd5Q", 24514), resourceCulture);
            }
        }
        
        public static string Separation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("sLj51mTzgrT7bua6kDt3wncRkjX34BJcqJQcu2q9AwY=", 39268), resourceCulture);
            }
        }
        
        public static string Separator {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("YM0czNNcVEuvgArtPnkR8m3YUvvVjE0kmDIyvyXEYa4=", 10587), resourceCulture);
            }
        }
        
        public static string Separator_ABR {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("3q6UlEQgyU/GHvMc6K1o0zsuFzPJeznrOFcP5ueZeRU=", 21540), resourceCulture);
            }
        }
        
        public static string SeparatorEfficiency {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("p/MI3ZKY4ADygSiT6W7E+7sJmqupq9tYpO2eI9K6SpszNOZ1tGN7Fthaw6SlwQz2", 12902), resourceCulture);
            }
        }
        
        public static string SeparatorFluidType_gas {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ja+bk0AlOkD8AQcMSKuM5y6MJPbSjoBQyUYtv2CEuqU=", 7620), resourceCulture);
            }
        }
        
        public static string SeparatorFluidType_gasOil {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("1XcLxJteFuotQ+ZbDAYwVRmCujMsH2Ip7z6DbIDAyN5db97R9@PsNTA6bBhqWQ2RaI==", 50032), resourceCulture);
            }
        }
        
        public static string SeparatorFluidType_gasWater {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("6FiDCEYqWmkHKhIV+H89z7UVf8qI5p85QVOvC16DlwHzTeFHl4SUMZ2uuoCBwGP2oA==", 55601), resourceCulture);
            }
        }
        
        public static string SeparatorFluidType_liquid {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("XclE7shg+xTZXDK6XeTgONZAMj28BAbiUuM4akMzkPU8NyIJtv2E7D3DqY8JrWMg", 14724), resourceCulture);
            }
        }
        
        public static string SeparatorFluidType_oil {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("kiDQRVOc/aSxTlj80ZaKktKcAhRr4rlrUC7bomXm3aE=", 12663), resourceCulture);
            }
        }
        
        public static string SeparatorFluidType_water {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Pf6BaztvM9a8CvrG9XhCUlq3fLjDmzXiHJQCzXf1mv4=", 61195), resourceCulture);
            }
        }
        
        public static string SeparatorPressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("TgJxsewOi+jDQNLIpuoUbJnPBg6PPN7Y0gSJ1fkPaXE=", 15546), resourceCulture);
            }
        }
        
        public static string Series {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("mT9fCHXZsLypbXx5Y9qYnRHk2bd0JiJb/bFDFl9Fbsvl2dDoXoWoYO5glWaMGcuW", 42792), resourceCulture);
            }
        }
        
        public static string Series_IPOLabel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Lc6L3vbGUHjo/ltz/3U7hBglcwy0rB8P7qJyFf1ylQbr1otWxaqt0tRK37vof/DY", 34597), resourceCulture);
            }
        }
        
        public static string Series_Label {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("33Q6Vx5+DaM/W3AtAi9XGTCKl4Ly7AZ8mF48Ry8f92H/odZSkNz34tuLRLLXuEtj", 34656), resourceCulture);
            }
        }
        
        public static string Series_OrificeLabel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("SIWp3EXRlE0GbjspuL13OcIvdwi6LDZV+qX3Dr/UaY77cJUWCe7Iq0L+Vu8Ad6sY", 49308), resourceCulture);
            }
        }
        
        public static string Series_PPOLabel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("r0LJBSA6x2+ExTug6IdW2w/VL+SbWdhHw4RK8SGz4W9YaJ3Z5Lm+N6zMICEJFHKV", 14303), resourceCulture);
            }
        }
    }
}
