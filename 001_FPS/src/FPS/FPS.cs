#pragma warning disable 1591

namespace FPS.FPS {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Xml.Serialization;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FPSSoap", Namespace="http://calnenex.com/FPS/FPSService")]
    public class FPS : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback SearchResultTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchResultsMultiOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReviewCommentSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReviewCommentRetrieveOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchQueueOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchQueueWSQOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchActivateOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeviceConnectedOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchRFPsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RFPSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback RFPGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback RFPSetDUOperationCompleted;
        
        private System.Threading.SendOrPostCallback RFPGetDUOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserQuestionFoundOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserQuestionListOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserQuestionSaveOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserQuestionRetrieveOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserQuestionCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchTwoFingerSlapOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchROperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchRTOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchWSQOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchResultsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchResultsROperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchResultReturnOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchResultReturnROperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchResultReturnRTOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchResultDataReturnOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchResultThumbnailReturnOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchHistoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchHistoryROperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchHistoryAllOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchHistoryAllROperationCompleted;
        
        private System.Threading.SendOrPostCallback DeviceRegistrationOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeviceRegistrationROperationCompleted;
        
        private System.Threading.SendOrPostCallback DeviceRegistrationResultsExOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeviceRegistrationResultsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeviceRegistrationResultsROperationCompleted;
        
        private System.Threading.SendOrPostCallback UserLogonOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserLogonROperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangePasswordOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchTCNOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchResultsRISCOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnrollRetrieveFieldsOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnrollRetrieveCodesOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnrollRetrieveImageTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnrollSaveDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnrollSaveImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnrollSaveFingerOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserEnrollOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserEnrollCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserVerifyOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserVerifyCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReviewStatusListOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReviewStatusRetrieveOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReviewStatusSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserPasswordResetOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserPasswordResetCheckOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public FPS() {
            this.Url = "https://demo.calnenex.com/fps/fps.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event SearchResultTypesCompletedEventHandler SearchResultTypesCompleted;
        
        public event SearchResultsMultiCompletedEventHandler SearchResultsMultiCompleted;
        
        public event ReviewCommentSetCompletedEventHandler ReviewCommentSetCompleted;
        
        public event ReviewCommentRetrieveCompletedEventHandler ReviewCommentRetrieveCompleted;
        
        public event SearchQueueCompletedEventHandler SearchQueueCompleted;
        
        public event SearchQueueWSQCompletedEventHandler SearchQueueWSQCompleted;
        
        public event SearchActivateCompletedEventHandler SearchActivateCompleted;
        
        public event DeviceConnectedCompletedEventHandler DeviceConnectedCompleted;
        
        public event SearchRFPsCompletedEventHandler SearchRFPsCompleted;
        
        public event RFPSetCompletedEventHandler RFPSetCompleted;
        
        public event RFPGetCompletedEventHandler RFPGetCompleted;
        
        public event RFPSetDUCompletedEventHandler RFPSetDUCompleted;
        
        public event RFPGetDUCompletedEventHandler RFPGetDUCompleted;
        
        public event UserDeleteCompletedEventHandler UserDeleteCompleted;
        
        public event UserQuestionFoundCompletedEventHandler UserQuestionFoundCompleted;
        
        public event UserQuestionListCompletedEventHandler UserQuestionListCompleted;
        
        public event UserQuestionSaveCompletedEventHandler UserQuestionSaveCompleted;
        
        public event UserQuestionRetrieveCompletedEventHandler UserQuestionRetrieveCompleted;
        
        public event UserQuestionCheckCompletedEventHandler UserQuestionCheckCompleted;
        
        public event SearchTwoFingerSlapCompletedEventHandler SearchTwoFingerSlapCompleted;
        
        public event SearchCompletedEventHandler SearchCompleted;
        
        public event SearchRCompletedEventHandler SearchRCompleted;
        
        public event SearchRTCompletedEventHandler SearchRTCompleted;
        
        public event SearchWSQCompletedEventHandler SearchWSQCompleted;
        
        public event SearchResultsCompletedEventHandler SearchResultsCompleted;
        
        public event SearchResultsRCompletedEventHandler SearchResultsRCompleted;
        
        public event SearchResultReturnCompletedEventHandler SearchResultReturnCompleted;
        
        public event SearchResultReturnRCompletedEventHandler SearchResultReturnRCompleted;
        
        public event SearchResultReturnRTCompletedEventHandler SearchResultReturnRTCompleted;
        
        public event SearchResultDataReturnCompletedEventHandler SearchResultDataReturnCompleted;
        
        public event SearchResultThumbnailReturnCompletedEventHandler SearchResultThumbnailReturnCompleted;
        
        public event SearchHistoryCompletedEventHandler SearchHistoryCompleted;
        
        public event SearchHistoryRCompletedEventHandler SearchHistoryRCompleted;
        
        public event SearchHistoryAllCompletedEventHandler SearchHistoryAllCompleted;
        
        public event SearchHistoryAllRCompletedEventHandler SearchHistoryAllRCompleted;
        
        public event DeviceRegistrationCompletedEventHandler DeviceRegistrationCompleted;
        
        public event DeviceRegistrationRCompletedEventHandler DeviceRegistrationRCompleted;
        
        public event DeviceRegistrationResultsExCompletedEventHandler DeviceRegistrationResultsExCompleted;
        
        public event DeviceRegistrationResultsCompletedEventHandler DeviceRegistrationResultsCompleted;
        
        public event DeviceRegistrationResultsRCompletedEventHandler DeviceRegistrationResultsRCompleted;
        
        public event UserLogonCompletedEventHandler UserLogonCompleted;
        
        public event UserLogonRCompletedEventHandler UserLogonRCompleted;
        
        public event ChangePasswordCompletedEventHandler ChangePasswordCompleted;
        
        public event SearchTCNCompletedEventHandler SearchTCNCompleted;
        
        public event SearchResultsRISCCompletedEventHandler SearchResultsRISCCompleted;
        
        public event EnrollRetrieveFieldsCompletedEventHandler EnrollRetrieveFieldsCompleted;
        
        public event EnrollRetrieveCodesCompletedEventHandler EnrollRetrieveCodesCompleted;
        
        public event EnrollRetrieveImageTypesCompletedEventHandler EnrollRetrieveImageTypesCompleted;
        
        public event EnrollSaveDataCompletedEventHandler EnrollSaveDataCompleted;
        
        public event EnrollSaveImageCompletedEventHandler EnrollSaveImageCompleted;
        
        public event EnrollSaveFingerCompletedEventHandler EnrollSaveFingerCompleted;
        
        public event UserEnrollCompletedEventHandler UserEnrollCompleted;
        
        public event UserEnrollCheckCompletedEventHandler UserEnrollCheckCompleted;
        
        public event UserVerifyCompletedEventHandler UserVerifyCompleted;
        
        public event UserVerifyCheckCompletedEventHandler UserVerifyCheckCompleted;
        
        public event ReviewStatusListCompletedEventHandler ReviewStatusListCompleted;
        
        public event ReviewStatusRetrieveCompletedEventHandler ReviewStatusRetrieveCompleted;
        
        public event ReviewStatusSetCompletedEventHandler ReviewStatusSetCompleted;
        
        public event UserPasswordResetCompletedEventHandler UserPasswordResetCompleted;
        
        public event UserPasswordResetCheckCompletedEventHandler UserPasswordResetCheckCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchResultTypes", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SearchResultTypes(ref int ResultTypeNum, ref string[] ResultType, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("SearchResultTypes", new object[] {
                        ResultTypeNum,
                        ResultType,
                        Success,
                        ErrorStr});
            ResultTypeNum = ((int)(results[0]));
            ResultType = ((string[])(results[1]));
            Success = ((bool)(results[2]));
            ErrorStr = ((string)(results[3]));
        }
        
        public void SearchResultTypesAsync(int ResultTypeNum, string[] ResultType, bool Success, string ErrorStr) {
            this.SearchResultTypesAsync(ResultTypeNum, ResultType, Success, ErrorStr, null);
        }
        
        public void SearchResultTypesAsync(int ResultTypeNum, string[] ResultType, bool Success, string ErrorStr, object userState) {
            if ((this.SearchResultTypesOperationCompleted == null)) {
                this.SearchResultTypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchResultTypesOperationCompleted);
            }
            this.InvokeAsync("SearchResultTypes", new object[] {
                        ResultTypeNum,
                        ResultType,
                        Success,
                        ErrorStr}, this.SearchResultTypesOperationCompleted, userState);
        }
        
        private void OnSearchResultTypesOperationCompleted(object arg) {
            if ((this.SearchResultTypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchResultTypesCompleted(this, new SearchResultTypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchResultsMulti", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SearchResultsMulti(string ReferenceId, ref int ResultTypeNum, ref string[] ResultType, ref bool[] SearchPending, ref int[] NumberOfHits, ref bool[] ResultTypeSuccess, ref string[] ResultTypeErrorStr, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("SearchResultsMulti", new object[] {
                        ReferenceId,
                        ResultTypeNum,
                        ResultType,
                        SearchPending,
                        NumberOfHits,
                        ResultTypeSuccess,
                        ResultTypeErrorStr,
                        Success,
                        ErrorStr});
            ResultTypeNum = ((int)(results[0]));
            ResultType = ((string[])(results[1]));
            SearchPending = ((bool[])(results[2]));
            NumberOfHits = ((int[])(results[3]));
            ResultTypeSuccess = ((bool[])(results[4]));
            ResultTypeErrorStr = ((string[])(results[5]));
            Success = ((bool)(results[6]));
            ErrorStr = ((string)(results[7]));
        }
        
        public void SearchResultsMultiAsync(string ReferenceId, int ResultTypeNum, string[] ResultType, bool[] SearchPending, int[] NumberOfHits, bool[] ResultTypeSuccess, string[] ResultTypeErrorStr, bool Success, string ErrorStr) {
            this.SearchResultsMultiAsync(ReferenceId, ResultTypeNum, ResultType, SearchPending, NumberOfHits, ResultTypeSuccess, ResultTypeErrorStr, Success, ErrorStr, null);
        }
        
        public void SearchResultsMultiAsync(string ReferenceId, int ResultTypeNum, string[] ResultType, bool[] SearchPending, int[] NumberOfHits, bool[] ResultTypeSuccess, string[] ResultTypeErrorStr, bool Success, string ErrorStr, object userState) {
            if ((this.SearchResultsMultiOperationCompleted == null)) {
                this.SearchResultsMultiOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchResultsMultiOperationCompleted);
            }
            this.InvokeAsync("SearchResultsMulti", new object[] {
                        ReferenceId,
                        ResultTypeNum,
                        ResultType,
                        SearchPending,
                        NumberOfHits,
                        ResultTypeSuccess,
                        ResultTypeErrorStr,
                        Success,
                        ErrorStr}, this.SearchResultsMultiOperationCompleted, userState);
        }
        
        private void OnSearchResultsMultiOperationCompleted(object arg) {
            if ((this.SearchResultsMultiCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchResultsMultiCompleted(this, new SearchResultsMultiCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/ReviewCommentSet", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReviewCommentSet(string ReferenceId, string Comment, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("ReviewCommentSet", new object[] {
                        ReferenceId,
                        Comment,
                        Success,
                        ErrorStr});
            Success = ((bool)(results[0]));
            ErrorStr = ((string)(results[1]));
        }
        
        public void ReviewCommentSetAsync(string ReferenceId, string Comment, bool Success, string ErrorStr) {
            this.ReviewCommentSetAsync(ReferenceId, Comment, Success, ErrorStr, null);
        }
        
        public void ReviewCommentSetAsync(string ReferenceId, string Comment, bool Success, string ErrorStr, object userState) {
            if ((this.ReviewCommentSetOperationCompleted == null)) {
                this.ReviewCommentSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReviewCommentSetOperationCompleted);
            }
            this.InvokeAsync("ReviewCommentSet", new object[] {
                        ReferenceId,
                        Comment,
                        Success,
                        ErrorStr}, this.ReviewCommentSetOperationCompleted, userState);
        }
        
        private void OnReviewCommentSetOperationCompleted(object arg) {
            if ((this.ReviewCommentSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReviewCommentSetCompleted(this, new ReviewCommentSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/ReviewCommentRetrieve", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReviewCommentRetrieve(string ReferenceId, ref string Comment, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("ReviewCommentRetrieve", new object[] {
                        ReferenceId,
                        Comment,
                        Success,
                        ErrorStr});
            Comment = ((string)(results[0]));
            Success = ((bool)(results[1]));
            ErrorStr = ((string)(results[2]));
        }
        
        public void ReviewCommentRetrieveAsync(string ReferenceId, string Comment, bool Success, string ErrorStr) {
            this.ReviewCommentRetrieveAsync(ReferenceId, Comment, Success, ErrorStr, null);
        }
        
        public void ReviewCommentRetrieveAsync(string ReferenceId, string Comment, bool Success, string ErrorStr, object userState) {
            if ((this.ReviewCommentRetrieveOperationCompleted == null)) {
                this.ReviewCommentRetrieveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReviewCommentRetrieveOperationCompleted);
            }
            this.InvokeAsync("ReviewCommentRetrieve", new object[] {
                        ReferenceId,
                        Comment,
                        Success,
                        ErrorStr}, this.ReviewCommentRetrieveOperationCompleted, userState);
        }
        
        private void OnReviewCommentRetrieveOperationCompleted(object arg) {
            if ((this.ReviewCommentRetrieveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReviewCommentRetrieveCompleted(this, new ReviewCommentRetrieveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchQueue", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SearchQueue([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Finger1, int Finger1Position, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Finger2, int Finger2Position, string Machine, string Device, string UserName, ref string ReferenceId, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("SearchQueue", new object[] {
                        Finger1,
                        Finger1Position,
                        Finger2,
                        Finger2Position,
                        Machine,
                        Device,
                        UserName,
                        ReferenceId,
                        Success,
                        ErrorStr});
            ReferenceId = ((string)(results[0]));
            Success = ((bool)(results[1]));
            ErrorStr = ((string)(results[2]));
        }
        
        public void SearchQueueAsync(byte[] Finger1, int Finger1Position, byte[] Finger2, int Finger2Position, string Machine, string Device, string UserName, string ReferenceId, bool Success, string ErrorStr) {
            this.SearchQueueAsync(Finger1, Finger1Position, Finger2, Finger2Position, Machine, Device, UserName, ReferenceId, Success, ErrorStr, null);
        }
        
        public void SearchQueueAsync(byte[] Finger1, int Finger1Position, byte[] Finger2, int Finger2Position, string Machine, string Device, string UserName, string ReferenceId, bool Success, string ErrorStr, object userState) {
            if ((this.SearchQueueOperationCompleted == null)) {
                this.SearchQueueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchQueueOperationCompleted);
            }
            this.InvokeAsync("SearchQueue", new object[] {
                        Finger1,
                        Finger1Position,
                        Finger2,
                        Finger2Position,
                        Machine,
                        Device,
                        UserName,
                        ReferenceId,
                        Success,
                        ErrorStr}, this.SearchQueueOperationCompleted, userState);
        }
        
        private void OnSearchQueueOperationCompleted(object arg) {
            if ((this.SearchQueueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchQueueCompleted(this, new SearchQueueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchQueueWSQ", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SearchQueueWSQ([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Finger1, int Finger1Position, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Finger2, int Finger2Position, string Machine, string Device, string UserName, ref string ReferenceId, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("SearchQueueWSQ", new object[] {
                        Finger1,
                        Finger1Position,
                        Finger2,
                        Finger2Position,
                        Machine,
                        Device,
                        UserName,
                        ReferenceId,
                        Success,
                        ErrorStr});
            ReferenceId = ((string)(results[0]));
            Success = ((bool)(results[1]));
            ErrorStr = ((string)(results[2]));
        }
        
        public void SearchQueueWSQAsync(byte[] Finger1, int Finger1Position, byte[] Finger2, int Finger2Position, string Machine, string Device, string UserName, string ReferenceId, bool Success, string ErrorStr) {
            this.SearchQueueWSQAsync(Finger1, Finger1Position, Finger2, Finger2Position, Machine, Device, UserName, ReferenceId, Success, ErrorStr, null);
        }
        
        public void SearchQueueWSQAsync(byte[] Finger1, int Finger1Position, byte[] Finger2, int Finger2Position, string Machine, string Device, string UserName, string ReferenceId, bool Success, string ErrorStr, object userState) {
            if ((this.SearchQueueWSQOperationCompleted == null)) {
                this.SearchQueueWSQOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchQueueWSQOperationCompleted);
            }
            this.InvokeAsync("SearchQueueWSQ", new object[] {
                        Finger1,
                        Finger1Position,
                        Finger2,
                        Finger2Position,
                        Machine,
                        Device,
                        UserName,
                        ReferenceId,
                        Success,
                        ErrorStr}, this.SearchQueueWSQOperationCompleted, userState);
        }
        
        private void OnSearchQueueWSQOperationCompleted(object arg) {
            if ((this.SearchQueueWSQCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchQueueWSQCompleted(this, new SearchQueueWSQCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchActivate", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SearchActivate(string ReferenceId, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("SearchActivate", new object[] {
                        ReferenceId,
                        Success,
                        ErrorStr});
            Success = ((bool)(results[0]));
            ErrorStr = ((string)(results[1]));
        }
        
        public void SearchActivateAsync(string ReferenceId, bool Success, string ErrorStr) {
            this.SearchActivateAsync(ReferenceId, Success, ErrorStr, null);
        }
        
        public void SearchActivateAsync(string ReferenceId, bool Success, string ErrorStr, object userState) {
            if ((this.SearchActivateOperationCompleted == null)) {
                this.SearchActivateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchActivateOperationCompleted);
            }
            this.InvokeAsync("SearchActivate", new object[] {
                        ReferenceId,
                        Success,
                        ErrorStr}, this.SearchActivateOperationCompleted, userState);
        }
        
        private void OnSearchActivateOperationCompleted(object arg) {
            if ((this.SearchActivateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchActivateCompleted(this, new SearchActivateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/DeviceConnected", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeviceConnected(string DeviceId, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("DeviceConnected", new object[] {
                        DeviceId,
                        Success,
                        ErrorStr});
            Success = ((bool)(results[0]));
            ErrorStr = ((string)(results[1]));
        }
        
        public void DeviceConnectedAsync(string DeviceId, bool Success, string ErrorStr) {
            this.DeviceConnectedAsync(DeviceId, Success, ErrorStr, null);
        }
        
        public void DeviceConnectedAsync(string DeviceId, bool Success, string ErrorStr, object userState) {
            if ((this.DeviceConnectedOperationCompleted == null)) {
                this.DeviceConnectedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeviceConnectedOperationCompleted);
            }
            this.InvokeAsync("DeviceConnected", new object[] {
                        DeviceId,
                        Success,
                        ErrorStr}, this.DeviceConnectedOperationCompleted, userState);
        }
        
        private void OnDeviceConnectedOperationCompleted(object arg) {
            if ((this.DeviceConnectedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeviceConnectedCompleted(this, new DeviceConnectedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchRFPs", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SearchRFPs(ref int RFPNum, ref string[] RFP, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("SearchRFPs", new object[] {
                        RFPNum,
                        RFP,
                        Success,
                        ErrorStr});
            RFPNum = ((int)(results[0]));
            RFP = ((string[])(results[1]));
            Success = ((bool)(results[2]));
            ErrorStr = ((string)(results[3]));
        }
        
        public void SearchRFPsAsync(int RFPNum, string[] RFP, bool Success, string ErrorStr) {
            this.SearchRFPsAsync(RFPNum, RFP, Success, ErrorStr, null);
        }
        
        public void SearchRFPsAsync(int RFPNum, string[] RFP, bool Success, string ErrorStr, object userState) {
            if ((this.SearchRFPsOperationCompleted == null)) {
                this.SearchRFPsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchRFPsOperationCompleted);
            }
            this.InvokeAsync("SearchRFPs", new object[] {
                        RFPNum,
                        RFP,
                        Success,
                        ErrorStr}, this.SearchRFPsOperationCompleted, userState);
        }
        
        private void OnSearchRFPsOperationCompleted(object arg) {
            if ((this.SearchRFPsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchRFPsCompleted(this, new SearchRFPsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/RFPSet", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RFPSet(ref string Device, ref string RFP, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("RFPSet", new object[] {
                        Device,
                        RFP,
                        Success,
                        ErrorStr});
            Device = ((string)(results[0]));
            RFP = ((string)(results[1]));
            Success = ((bool)(results[2]));
            ErrorStr = ((string)(results[3]));
        }
        
        public void RFPSetAsync(string Device, string RFP, bool Success, string ErrorStr) {
            this.RFPSetAsync(Device, RFP, Success, ErrorStr, null);
        }
        
        public void RFPSetAsync(string Device, string RFP, bool Success, string ErrorStr, object userState) {
            if ((this.RFPSetOperationCompleted == null)) {
                this.RFPSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRFPSetOperationCompleted);
            }
            this.InvokeAsync("RFPSet", new object[] {
                        Device,
                        RFP,
                        Success,
                        ErrorStr}, this.RFPSetOperationCompleted, userState);
        }
        
        private void OnRFPSetOperationCompleted(object arg) {
            if ((this.RFPSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RFPSetCompleted(this, new RFPSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/RFPGet", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RFPGet(ref string Device, ref string RFP, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("RFPGet", new object[] {
                        Device,
                        RFP,
                        Success,
                        ErrorStr});
            Device = ((string)(results[0]));
            RFP = ((string)(results[1]));
            Success = ((bool)(results[2]));
            ErrorStr = ((string)(results[3]));
        }
        
        public void RFPGetAsync(string Device, string RFP, bool Success, string ErrorStr) {
            this.RFPGetAsync(Device, RFP, Success, ErrorStr, null);
        }
        
        public void RFPGetAsync(string Device, string RFP, bool Success, string ErrorStr, object userState) {
            if ((this.RFPGetOperationCompleted == null)) {
                this.RFPGetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRFPGetOperationCompleted);
            }
            this.InvokeAsync("RFPGet", new object[] {
                        Device,
                        RFP,
                        Success,
                        ErrorStr}, this.RFPGetOperationCompleted, userState);
        }
        
        private void OnRFPGetOperationCompleted(object arg) {
            if ((this.RFPGetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RFPGetCompleted(this, new RFPGetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/RFPSetDU", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RFPSetDU(ref string Device, ref string UserName, ref string RFP, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("RFPSetDU", new object[] {
                        Device,
                        UserName,
                        RFP,
                        Success,
                        ErrorStr});
            Device = ((string)(results[0]));
            UserName = ((string)(results[1]));
            RFP = ((string)(results[2]));
            Success = ((bool)(results[3]));
            ErrorStr = ((string)(results[4]));
        }
        
        public void RFPSetDUAsync(string Device, string UserName, string RFP, bool Success, string ErrorStr) {
            this.RFPSetDUAsync(Device, UserName, RFP, Success, ErrorStr, null);
        }
        
        public void RFPSetDUAsync(string Device, string UserName, string RFP, bool Success, string ErrorStr, object userState) {
            if ((this.RFPSetDUOperationCompleted == null)) {
                this.RFPSetDUOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRFPSetDUOperationCompleted);
            }
            this.InvokeAsync("RFPSetDU", new object[] {
                        Device,
                        UserName,
                        RFP,
                        Success,
                        ErrorStr}, this.RFPSetDUOperationCompleted, userState);
        }
        
        private void OnRFPSetDUOperationCompleted(object arg) {
            if ((this.RFPSetDUCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RFPSetDUCompleted(this, new RFPSetDUCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/RFPGetDU", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RFPGetDU(ref string Device, ref string UserName, ref string RFP, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("RFPGetDU", new object[] {
                        Device,
                        UserName,
                        RFP,
                        Success,
                        ErrorStr});
            Device = ((string)(results[0]));
            UserName = ((string)(results[1]));
            RFP = ((string)(results[2]));
            Success = ((bool)(results[3]));
            ErrorStr = ((string)(results[4]));
        }
        
        public void RFPGetDUAsync(string Device, string UserName, string RFP, bool Success, string ErrorStr) {
            this.RFPGetDUAsync(Device, UserName, RFP, Success, ErrorStr, null);
        }
        
        public void RFPGetDUAsync(string Device, string UserName, string RFP, bool Success, string ErrorStr, object userState) {
            if ((this.RFPGetDUOperationCompleted == null)) {
                this.RFPGetDUOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRFPGetDUOperationCompleted);
            }
            this.InvokeAsync("RFPGetDU", new object[] {
                        Device,
                        UserName,
                        RFP,
                        Success,
                        ErrorStr}, this.RFPGetDUOperationCompleted, userState);
        }
        
        private void OnRFPGetDUOperationCompleted(object arg) {
            if ((this.RFPGetDUCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RFPGetDUCompleted(this, new RFPGetDUCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/UserDelete", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UserDelete(string UserName, int FingerPosition, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("UserDelete", new object[] {
                        UserName,
                        FingerPosition,
                        Success,
                        ErrorStr});
            Success = ((bool)(results[0]));
            ErrorStr = ((string)(results[1]));
        }
        
        public void UserDeleteAsync(string UserName, int FingerPosition, bool Success, string ErrorStr) {
            this.UserDeleteAsync(UserName, FingerPosition, Success, ErrorStr, null);
        }
        
        public void UserDeleteAsync(string UserName, int FingerPosition, bool Success, string ErrorStr, object userState) {
            if ((this.UserDeleteOperationCompleted == null)) {
                this.UserDeleteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserDeleteOperationCompleted);
            }
            this.InvokeAsync("UserDelete", new object[] {
                        UserName,
                        FingerPosition,
                        Success,
                        ErrorStr}, this.UserDeleteOperationCompleted, userState);
        }
        
        private void OnUserDeleteOperationCompleted(object arg) {
            if ((this.UserDeleteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserDeleteCompleted(this, new UserDeleteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/UserQuestionFound", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UserQuestionFound(string UserName, ref bool Found, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("UserQuestionFound", new object[] {
                        UserName,
                        Found,
                        Success,
                        ErrorStr});
            Found = ((bool)(results[0]));
            Success = ((bool)(results[1]));
            ErrorStr = ((string)(results[2]));
        }
        
        public void UserQuestionFoundAsync(string UserName, bool Found, bool Success, string ErrorStr) {
            this.UserQuestionFoundAsync(UserName, Found, Success, ErrorStr, null);
        }
        
        public void UserQuestionFoundAsync(string UserName, bool Found, bool Success, string ErrorStr, object userState) {
            if ((this.UserQuestionFoundOperationCompleted == null)) {
                this.UserQuestionFoundOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserQuestionFoundOperationCompleted);
            }
            this.InvokeAsync("UserQuestionFound", new object[] {
                        UserName,
                        Found,
                        Success,
                        ErrorStr}, this.UserQuestionFoundOperationCompleted, userState);
        }
        
        private void OnUserQuestionFoundOperationCompleted(object arg) {
            if ((this.UserQuestionFoundCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserQuestionFoundCompleted(this, new UserQuestionFoundCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/UserQuestionList", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UserQuestionList(ref int QuestionTotal, ref int[] QuestionNumber, ref string[] Question, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("UserQuestionList", new object[] {
                        QuestionTotal,
                        QuestionNumber,
                        Question,
                        Success,
                        ErrorStr});
            QuestionTotal = ((int)(results[0]));
            QuestionNumber = ((int[])(results[1]));
            Question = ((string[])(results[2]));
            Success = ((bool)(results[3]));
            ErrorStr = ((string)(results[4]));
        }
        
        public void UserQuestionListAsync(int QuestionTotal, int[] QuestionNumber, string[] Question, bool Success, string ErrorStr) {
            this.UserQuestionListAsync(QuestionTotal, QuestionNumber, Question, Success, ErrorStr, null);
        }
        
        public void UserQuestionListAsync(int QuestionTotal, int[] QuestionNumber, string[] Question, bool Success, string ErrorStr, object userState) {
            if ((this.UserQuestionListOperationCompleted == null)) {
                this.UserQuestionListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserQuestionListOperationCompleted);
            }
            this.InvokeAsync("UserQuestionList", new object[] {
                        QuestionTotal,
                        QuestionNumber,
                        Question,
                        Success,
                        ErrorStr}, this.UserQuestionListOperationCompleted, userState);
        }
        
        private void OnUserQuestionListOperationCompleted(object arg) {
            if ((this.UserQuestionListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserQuestionListCompleted(this, new UserQuestionListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/UserQuestionSave", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UserQuestionSave(string UserName, int QuestionNumber, string Question, string Answer, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("UserQuestionSave", new object[] {
                        UserName,
                        QuestionNumber,
                        Question,
                        Answer,
                        Success,
                        ErrorStr});
            Success = ((bool)(results[0]));
            ErrorStr = ((string)(results[1]));
        }
        
        public void UserQuestionSaveAsync(string UserName, int QuestionNumber, string Question, string Answer, bool Success, string ErrorStr) {
            this.UserQuestionSaveAsync(UserName, QuestionNumber, Question, Answer, Success, ErrorStr, null);
        }
        
        public void UserQuestionSaveAsync(string UserName, int QuestionNumber, string Question, string Answer, bool Success, string ErrorStr, object userState) {
            if ((this.UserQuestionSaveOperationCompleted == null)) {
                this.UserQuestionSaveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserQuestionSaveOperationCompleted);
            }
            this.InvokeAsync("UserQuestionSave", new object[] {
                        UserName,
                        QuestionNumber,
                        Question,
                        Answer,
                        Success,
                        ErrorStr}, this.UserQuestionSaveOperationCompleted, userState);
        }
        
        private void OnUserQuestionSaveOperationCompleted(object arg) {
            if ((this.UserQuestionSaveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserQuestionSaveCompleted(this, new UserQuestionSaveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/UserQuestionRetrieve", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UserQuestionRetrieve(string UserName, ref string Question, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("UserQuestionRetrieve", new object[] {
                        UserName,
                        Question,
                        Success,
                        ErrorStr});
            Question = ((string)(results[0]));
            Success = ((bool)(results[1]));
            ErrorStr = ((string)(results[2]));
        }
        
        public void UserQuestionRetrieveAsync(string UserName, string Question, bool Success, string ErrorStr) {
            this.UserQuestionRetrieveAsync(UserName, Question, Success, ErrorStr, null);
        }
        
        public void UserQuestionRetrieveAsync(string UserName, string Question, bool Success, string ErrorStr, object userState) {
            if ((this.UserQuestionRetrieveOperationCompleted == null)) {
                this.UserQuestionRetrieveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserQuestionRetrieveOperationCompleted);
            }
            this.InvokeAsync("UserQuestionRetrieve", new object[] {
                        UserName,
                        Question,
                        Success,
                        ErrorStr}, this.UserQuestionRetrieveOperationCompleted, userState);
        }
        
        private void OnUserQuestionRetrieveOperationCompleted(object arg) {
            if ((this.UserQuestionRetrieveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserQuestionRetrieveCompleted(this, new UserQuestionRetrieveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/UserQuestionCheck", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UserQuestionCheck(string UserName, string Question, string Answer, ref bool Verified, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("UserQuestionCheck", new object[] {
                        UserName,
                        Question,
                        Answer,
                        Verified,
                        Success,
                        ErrorStr});
            Verified = ((bool)(results[0]));
            Success = ((bool)(results[1]));
            ErrorStr = ((string)(results[2]));
        }
        
        public void UserQuestionCheckAsync(string UserName, string Question, string Answer, bool Verified, bool Success, string ErrorStr) {
            this.UserQuestionCheckAsync(UserName, Question, Answer, Verified, Success, ErrorStr, null);
        }
        
        public void UserQuestionCheckAsync(string UserName, string Question, string Answer, bool Verified, bool Success, string ErrorStr, object userState) {
            if ((this.UserQuestionCheckOperationCompleted == null)) {
                this.UserQuestionCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserQuestionCheckOperationCompleted);
            }
            this.InvokeAsync("UserQuestionCheck", new object[] {
                        UserName,
                        Question,
                        Answer,
                        Verified,
                        Success,
                        ErrorStr}, this.UserQuestionCheckOperationCompleted, userState);
        }
        
        private void OnUserQuestionCheckOperationCompleted(object arg) {
            if ((this.UserQuestionCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserQuestionCheckCompleted(this, new UserQuestionCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchTwoFingerSlap", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SearchTwoFingerSlap([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Fingers, int SlapPosition, string Machine, string Device, string UserName, ref string ReferenceId, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("SearchTwoFingerSlap", new object[] {
                        Fingers,
                        SlapPosition,
                        Machine,
                        Device,
                        UserName,
                        ReferenceId,
                        Success,
                        ErrorStr});
            ReferenceId = ((string)(results[0]));
            Success = ((bool)(results[1]));
            ErrorStr = ((string)(results[2]));
        }
        
        public void SearchTwoFingerSlapAsync(byte[] Fingers, int SlapPosition, string Machine, string Device, string UserName, string ReferenceId, bool Success, string ErrorStr) {
            this.SearchTwoFingerSlapAsync(Fingers, SlapPosition, Machine, Device, UserName, ReferenceId, Success, ErrorStr, null);
        }
        
        public void SearchTwoFingerSlapAsync(byte[] Fingers, int SlapPosition, string Machine, string Device, string UserName, string ReferenceId, bool Success, string ErrorStr, object userState) {
            if ((this.SearchTwoFingerSlapOperationCompleted == null)) {
                this.SearchTwoFingerSlapOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchTwoFingerSlapOperationCompleted);
            }
            this.InvokeAsync("SearchTwoFingerSlap", new object[] {
                        Fingers,
                        SlapPosition,
                        Machine,
                        Device,
                        UserName,
                        ReferenceId,
                        Success,
                        ErrorStr}, this.SearchTwoFingerSlapOperationCompleted, userState);
        }
        
        private void OnSearchTwoFingerSlapOperationCompleted(object arg) {
            if ((this.SearchTwoFingerSlapCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchTwoFingerSlapCompleted(this, new SearchTwoFingerSlapCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/Search", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Search([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Finger1, int Finger1Position, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Finger2, int Finger2Position, string Machine, string Device, string UserName, ref string ReferenceId, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("Search", new object[] {
                        Finger1,
                        Finger1Position,
                        Finger2,
                        Finger2Position,
                        Machine,
                        Device,
                        UserName,
                        ReferenceId,
                        Success,
                        ErrorStr});
            ReferenceId = ((string)(results[0]));
            Success = ((bool)(results[1]));
            ErrorStr = ((string)(results[2]));
        }
        
        public void SearchAsync(byte[] Finger1, int Finger1Position, byte[] Finger2, int Finger2Position, string Machine, string Device, string UserName, string ReferenceId, bool Success, string ErrorStr) {
            this.SearchAsync(Finger1, Finger1Position, Finger2, Finger2Position, Machine, Device, UserName, ReferenceId, Success, ErrorStr, null);
        }
        
        public void SearchAsync(byte[] Finger1, int Finger1Position, byte[] Finger2, int Finger2Position, string Machine, string Device, string UserName, string ReferenceId, bool Success, string ErrorStr, object userState) {
            if ((this.SearchOperationCompleted == null)) {
                this.SearchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchOperationCompleted);
            }
            this.InvokeAsync("Search", new object[] {
                        Finger1,
                        Finger1Position,
                        Finger2,
                        Finger2Position,
                        Machine,
                        Device,
                        UserName,
                        ReferenceId,
                        Success,
                        ErrorStr}, this.SearchOperationCompleted, userState);
        }
        
        private void OnSearchOperationCompleted(object arg) {
            if ((this.SearchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchCompleted(this, new SearchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchR", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SearchRet SearchR([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Finger1, int Finger1Position, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Finger2, int Finger2Position, string Machine, string Device, string UserName) {
            object[] results = this.Invoke("SearchR", new object[] {
                        Finger1,
                        Finger1Position,
                        Finger2,
                        Finger2Position,
                        Machine,
                        Device,
                        UserName});
            return ((SearchRet)(results[0]));
        }
        
        public void SearchRAsync(byte[] Finger1, int Finger1Position, byte[] Finger2, int Finger2Position, string Machine, string Device, string UserName) {
            this.SearchRAsync(Finger1, Finger1Position, Finger2, Finger2Position, Machine, Device, UserName, null);
        }
        
        public void SearchRAsync(byte[] Finger1, int Finger1Position, byte[] Finger2, int Finger2Position, string Machine, string Device, string UserName, object userState) {
            if ((this.SearchROperationCompleted == null)) {
                this.SearchROperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchROperationCompleted);
            }
            this.InvokeAsync("SearchR", new object[] {
                        Finger1,
                        Finger1Position,
                        Finger2,
                        Finger2Position,
                        Machine,
                        Device,
                        UserName}, this.SearchROperationCompleted, userState);
        }
        
        private void OnSearchROperationCompleted(object arg) {
            if ((this.SearchRCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchRCompleted(this, new SearchRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchRT", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SearchRet SearchRT(string Finger1, int Finger1Position, string Finger2, int Finger2Position, string Machine, string Device, string UserName) {
            object[] results = this.Invoke("SearchRT", new object[] {
                        Finger1,
                        Finger1Position,
                        Finger2,
                        Finger2Position,
                        Machine,
                        Device,
                        UserName});
            return ((SearchRet)(results[0]));
        }
        
        public void SearchRTAsync(string Finger1, int Finger1Position, string Finger2, int Finger2Position, string Machine, string Device, string UserName) {
            this.SearchRTAsync(Finger1, Finger1Position, Finger2, Finger2Position, Machine, Device, UserName, null);
        }
        
        public void SearchRTAsync(string Finger1, int Finger1Position, string Finger2, int Finger2Position, string Machine, string Device, string UserName, object userState) {
            if ((this.SearchRTOperationCompleted == null)) {
                this.SearchRTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchRTOperationCompleted);
            }
            this.InvokeAsync("SearchRT", new object[] {
                        Finger1,
                        Finger1Position,
                        Finger2,
                        Finger2Position,
                        Machine,
                        Device,
                        UserName}, this.SearchRTOperationCompleted, userState);
        }
        
        private void OnSearchRTOperationCompleted(object arg) {
            if ((this.SearchRTCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchRTCompleted(this, new SearchRTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchWSQ", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SearchWSQ([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Finger1, int Finger1Position, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Finger2, int Finger2Position, string Machine, string Device, string UserName, ref string ReferenceId, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("SearchWSQ", new object[] {
                        Finger1,
                        Finger1Position,
                        Finger2,
                        Finger2Position,
                        Machine,
                        Device,
                        UserName,
                        ReferenceId,
                        Success,
                        ErrorStr});
            ReferenceId = ((string)(results[0]));
            Success = ((bool)(results[1]));
            ErrorStr = ((string)(results[2]));
        }
        
        public void SearchWSQAsync(byte[] Finger1, int Finger1Position, byte[] Finger2, int Finger2Position, string Machine, string Device, string UserName, string ReferenceId, bool Success, string ErrorStr) {
            this.SearchWSQAsync(Finger1, Finger1Position, Finger2, Finger2Position, Machine, Device, UserName, ReferenceId, Success, ErrorStr, null);
        }
        
        public void SearchWSQAsync(byte[] Finger1, int Finger1Position, byte[] Finger2, int Finger2Position, string Machine, string Device, string UserName, string ReferenceId, bool Success, string ErrorStr, object userState) {
            if ((this.SearchWSQOperationCompleted == null)) {
                this.SearchWSQOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchWSQOperationCompleted);
            }
            this.InvokeAsync("SearchWSQ", new object[] {
                        Finger1,
                        Finger1Position,
                        Finger2,
                        Finger2Position,
                        Machine,
                        Device,
                        UserName,
                        ReferenceId,
                        Success,
                        ErrorStr}, this.SearchWSQOperationCompleted, userState);
        }
        
        private void OnSearchWSQOperationCompleted(object arg) {
            if ((this.SearchWSQCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchWSQCompleted(this, new SearchWSQCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchResults", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SearchResults(string ReferenceId, ref bool SearchPending, ref int NumberOfHits, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("SearchResults", new object[] {
                        ReferenceId,
                        SearchPending,
                        NumberOfHits,
                        Success,
                        ErrorStr});
            SearchPending = ((bool)(results[0]));
            NumberOfHits = ((int)(results[1]));
            Success = ((bool)(results[2]));
            ErrorStr = ((string)(results[3]));
        }
        
        public void SearchResultsAsync(string ReferenceId, bool SearchPending, int NumberOfHits, bool Success, string ErrorStr) {
            this.SearchResultsAsync(ReferenceId, SearchPending, NumberOfHits, Success, ErrorStr, null);
        }
        
        public void SearchResultsAsync(string ReferenceId, bool SearchPending, int NumberOfHits, bool Success, string ErrorStr, object userState) {
            if ((this.SearchResultsOperationCompleted == null)) {
                this.SearchResultsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchResultsOperationCompleted);
            }
            this.InvokeAsync("SearchResults", new object[] {
                        ReferenceId,
                        SearchPending,
                        NumberOfHits,
                        Success,
                        ErrorStr}, this.SearchResultsOperationCompleted, userState);
        }
        
        private void OnSearchResultsOperationCompleted(object arg) {
            if ((this.SearchResultsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchResultsCompleted(this, new SearchResultsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchResultsR", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SearchResultsRet SearchResultsR(string ReferenceId) {
            object[] results = this.Invoke("SearchResultsR", new object[] {
                        ReferenceId});
            return ((SearchResultsRet)(results[0]));
        }
        
        public void SearchResultsRAsync(string ReferenceId) {
            this.SearchResultsRAsync(ReferenceId, null);
        }
        
        public void SearchResultsRAsync(string ReferenceId, object userState) {
            if ((this.SearchResultsROperationCompleted == null)) {
                this.SearchResultsROperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchResultsROperationCompleted);
            }
            this.InvokeAsync("SearchResultsR", new object[] {
                        ReferenceId}, this.SearchResultsROperationCompleted, userState);
        }
        
        private void OnSearchResultsROperationCompleted(object arg) {
            if ((this.SearchResultsRCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchResultsRCompleted(this, new SearchResultsRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchResultReturn", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SearchResultReturn(string ReferenceId, int HitId, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] Image, ref string[] DataPrompts, ref string[] DataVals, ref int NumDataItems, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("SearchResultReturn", new object[] {
                        ReferenceId,
                        HitId,
                        Image,
                        DataPrompts,
                        DataVals,
                        NumDataItems,
                        Success,
                        ErrorStr});
            Image = ((byte[])(results[0]));
            DataPrompts = ((string[])(results[1]));
            DataVals = ((string[])(results[2]));
            NumDataItems = ((int)(results[3]));
            Success = ((bool)(results[4]));
            ErrorStr = ((string)(results[5]));
        }
        
        public void SearchResultReturnAsync(string ReferenceId, int HitId, byte[] Image, string[] DataPrompts, string[] DataVals, int NumDataItems, bool Success, string ErrorStr) {
            this.SearchResultReturnAsync(ReferenceId, HitId, Image, DataPrompts, DataVals, NumDataItems, Success, ErrorStr, null);
        }
        
        public void SearchResultReturnAsync(string ReferenceId, int HitId, byte[] Image, string[] DataPrompts, string[] DataVals, int NumDataItems, bool Success, string ErrorStr, object userState) {
            if ((this.SearchResultReturnOperationCompleted == null)) {
                this.SearchResultReturnOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchResultReturnOperationCompleted);
            }
            this.InvokeAsync("SearchResultReturn", new object[] {
                        ReferenceId,
                        HitId,
                        Image,
                        DataPrompts,
                        DataVals,
                        NumDataItems,
                        Success,
                        ErrorStr}, this.SearchResultReturnOperationCompleted, userState);
        }
        
        private void OnSearchResultReturnOperationCompleted(object arg) {
            if ((this.SearchResultReturnCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchResultReturnCompleted(this, new SearchResultReturnCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchResultReturnR", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SearchResultReturnRet SearchResultReturnR(string ReferenceId, int HitId) {
            object[] results = this.Invoke("SearchResultReturnR", new object[] {
                        ReferenceId,
                        HitId});
            return ((SearchResultReturnRet)(results[0]));
        }
        
        public void SearchResultReturnRAsync(string ReferenceId, int HitId) {
            this.SearchResultReturnRAsync(ReferenceId, HitId, null);
        }
        
        public void SearchResultReturnRAsync(string ReferenceId, int HitId, object userState) {
            if ((this.SearchResultReturnROperationCompleted == null)) {
                this.SearchResultReturnROperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchResultReturnROperationCompleted);
            }
            this.InvokeAsync("SearchResultReturnR", new object[] {
                        ReferenceId,
                        HitId}, this.SearchResultReturnROperationCompleted, userState);
        }
        
        private void OnSearchResultReturnROperationCompleted(object arg) {
            if ((this.SearchResultReturnRCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchResultReturnRCompleted(this, new SearchResultReturnRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchResultReturnRT", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SearchResultReturnTRet SearchResultReturnRT(string ReferenceId, int HitId) {
            object[] results = this.Invoke("SearchResultReturnRT", new object[] {
                        ReferenceId,
                        HitId});
            return ((SearchResultReturnTRet)(results[0]));
        }
        
        public void SearchResultReturnRTAsync(string ReferenceId, int HitId) {
            this.SearchResultReturnRTAsync(ReferenceId, HitId, null);
        }
        
        public void SearchResultReturnRTAsync(string ReferenceId, int HitId, object userState) {
            if ((this.SearchResultReturnRTOperationCompleted == null)) {
                this.SearchResultReturnRTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchResultReturnRTOperationCompleted);
            }
            this.InvokeAsync("SearchResultReturnRT", new object[] {
                        ReferenceId,
                        HitId}, this.SearchResultReturnRTOperationCompleted, userState);
        }
        
        private void OnSearchResultReturnRTOperationCompleted(object arg) {
            if ((this.SearchResultReturnRTCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchResultReturnRTCompleted(this, new SearchResultReturnRTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchResultDataReturn", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SearchResultDataReturn(string ReferenceId, int HitId, ref string[] DataPrompts, ref string[] DataVals, ref int NumDataItems, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("SearchResultDataReturn", new object[] {
                        ReferenceId,
                        HitId,
                        DataPrompts,
                        DataVals,
                        NumDataItems,
                        Success,
                        ErrorStr});
            DataPrompts = ((string[])(results[0]));
            DataVals = ((string[])(results[1]));
            NumDataItems = ((int)(results[2]));
            Success = ((bool)(results[3]));
            ErrorStr = ((string)(results[4]));
        }
        
        public void SearchResultDataReturnAsync(string ReferenceId, int HitId, string[] DataPrompts, string[] DataVals, int NumDataItems, bool Success, string ErrorStr) {
            this.SearchResultDataReturnAsync(ReferenceId, HitId, DataPrompts, DataVals, NumDataItems, Success, ErrorStr, null);
        }
        
        public void SearchResultDataReturnAsync(string ReferenceId, int HitId, string[] DataPrompts, string[] DataVals, int NumDataItems, bool Success, string ErrorStr, object userState) {
            if ((this.SearchResultDataReturnOperationCompleted == null)) {
                this.SearchResultDataReturnOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchResultDataReturnOperationCompleted);
            }
            this.InvokeAsync("SearchResultDataReturn", new object[] {
                        ReferenceId,
                        HitId,
                        DataPrompts,
                        DataVals,
                        NumDataItems,
                        Success,
                        ErrorStr}, this.SearchResultDataReturnOperationCompleted, userState);
        }
        
        private void OnSearchResultDataReturnOperationCompleted(object arg) {
            if ((this.SearchResultDataReturnCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchResultDataReturnCompleted(this, new SearchResultDataReturnCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchResultThumbnailReturn", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SearchResultThumbnailReturn(string ReferenceId, int HitId, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] Image, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("SearchResultThumbnailReturn", new object[] {
                        ReferenceId,
                        HitId,
                        Image,
                        Success,
                        ErrorStr});
            Image = ((byte[])(results[0]));
            Success = ((bool)(results[1]));
            ErrorStr = ((string)(results[2]));
        }
        
        public void SearchResultThumbnailReturnAsync(string ReferenceId, int HitId, byte[] Image, bool Success, string ErrorStr) {
            this.SearchResultThumbnailReturnAsync(ReferenceId, HitId, Image, Success, ErrorStr, null);
        }
        
        public void SearchResultThumbnailReturnAsync(string ReferenceId, int HitId, byte[] Image, bool Success, string ErrorStr, object userState) {
            if ((this.SearchResultThumbnailReturnOperationCompleted == null)) {
                this.SearchResultThumbnailReturnOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchResultThumbnailReturnOperationCompleted);
            }
            this.InvokeAsync("SearchResultThumbnailReturn", new object[] {
                        ReferenceId,
                        HitId,
                        Image,
                        Success,
                        ErrorStr}, this.SearchResultThumbnailReturnOperationCompleted, userState);
        }
        
        private void OnSearchResultThumbnailReturnOperationCompleted(object arg) {
            if ((this.SearchResultThumbnailReturnCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchResultThumbnailReturnCompleted(this, new SearchResultThumbnailReturnCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchHistory", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SearchHistory(string Machine, string Device, string UserName, ref string[] ReferenceIds, ref int ReferenceIdsCount, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("SearchHistory", new object[] {
                        Machine,
                        Device,
                        UserName,
                        ReferenceIds,
                        ReferenceIdsCount,
                        Success,
                        ErrorStr});
            ReferenceIds = ((string[])(results[0]));
            ReferenceIdsCount = ((int)(results[1]));
            Success = ((bool)(results[2]));
            ErrorStr = ((string)(results[3]));
        }
        
        public void SearchHistoryAsync(string Machine, string Device, string UserName, string[] ReferenceIds, int ReferenceIdsCount, bool Success, string ErrorStr) {
            this.SearchHistoryAsync(Machine, Device, UserName, ReferenceIds, ReferenceIdsCount, Success, ErrorStr, null);
        }
        
        public void SearchHistoryAsync(string Machine, string Device, string UserName, string[] ReferenceIds, int ReferenceIdsCount, bool Success, string ErrorStr, object userState) {
            if ((this.SearchHistoryOperationCompleted == null)) {
                this.SearchHistoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchHistoryOperationCompleted);
            }
            this.InvokeAsync("SearchHistory", new object[] {
                        Machine,
                        Device,
                        UserName,
                        ReferenceIds,
                        ReferenceIdsCount,
                        Success,
                        ErrorStr}, this.SearchHistoryOperationCompleted, userState);
        }
        
        private void OnSearchHistoryOperationCompleted(object arg) {
            if ((this.SearchHistoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchHistoryCompleted(this, new SearchHistoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchHistoryR", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SearchHistoryRet SearchHistoryR(string Machine, string Device, string UserName) {
            object[] results = this.Invoke("SearchHistoryR", new object[] {
                        Machine,
                        Device,
                        UserName});
            return ((SearchHistoryRet)(results[0]));
        }
        
        public void SearchHistoryRAsync(string Machine, string Device, string UserName) {
            this.SearchHistoryRAsync(Machine, Device, UserName, null);
        }
        
        public void SearchHistoryRAsync(string Machine, string Device, string UserName, object userState) {
            if ((this.SearchHistoryROperationCompleted == null)) {
                this.SearchHistoryROperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchHistoryROperationCompleted);
            }
            this.InvokeAsync("SearchHistoryR", new object[] {
                        Machine,
                        Device,
                        UserName}, this.SearchHistoryROperationCompleted, userState);
        }
        
        private void OnSearchHistoryROperationCompleted(object arg) {
            if ((this.SearchHistoryRCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchHistoryRCompleted(this, new SearchHistoryRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchHistoryAll", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SearchHistoryAll(string Machine, string Device, string UserName, ref string[] ReferenceIds, ref int ReferenceIdsCount, ref bool[] SearchPending, ref int[] NumberOfHits, ref bool[] SearchFailure, ref string[] SearchFailureMsg, ref string[] SearchDT, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("SearchHistoryAll", new object[] {
                        Machine,
                        Device,
                        UserName,
                        ReferenceIds,
                        ReferenceIdsCount,
                        SearchPending,
                        NumberOfHits,
                        SearchFailure,
                        SearchFailureMsg,
                        SearchDT,
                        Success,
                        ErrorStr});
            ReferenceIds = ((string[])(results[0]));
            ReferenceIdsCount = ((int)(results[1]));
            SearchPending = ((bool[])(results[2]));
            NumberOfHits = ((int[])(results[3]));
            SearchFailure = ((bool[])(results[4]));
            SearchFailureMsg = ((string[])(results[5]));
            SearchDT = ((string[])(results[6]));
            Success = ((bool)(results[7]));
            ErrorStr = ((string)(results[8]));
        }
        
        public void SearchHistoryAllAsync(string Machine, string Device, string UserName, string[] ReferenceIds, int ReferenceIdsCount, bool[] SearchPending, int[] NumberOfHits, bool[] SearchFailure, string[] SearchFailureMsg, string[] SearchDT, bool Success, string ErrorStr) {
            this.SearchHistoryAllAsync(Machine, Device, UserName, ReferenceIds, ReferenceIdsCount, SearchPending, NumberOfHits, SearchFailure, SearchFailureMsg, SearchDT, Success, ErrorStr, null);
        }
        
        public void SearchHistoryAllAsync(string Machine, string Device, string UserName, string[] ReferenceIds, int ReferenceIdsCount, bool[] SearchPending, int[] NumberOfHits, bool[] SearchFailure, string[] SearchFailureMsg, string[] SearchDT, bool Success, string ErrorStr, object userState) {
            if ((this.SearchHistoryAllOperationCompleted == null)) {
                this.SearchHistoryAllOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchHistoryAllOperationCompleted);
            }
            this.InvokeAsync("SearchHistoryAll", new object[] {
                        Machine,
                        Device,
                        UserName,
                        ReferenceIds,
                        ReferenceIdsCount,
                        SearchPending,
                        NumberOfHits,
                        SearchFailure,
                        SearchFailureMsg,
                        SearchDT,
                        Success,
                        ErrorStr}, this.SearchHistoryAllOperationCompleted, userState);
        }
        
        private void OnSearchHistoryAllOperationCompleted(object arg) {
            if ((this.SearchHistoryAllCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchHistoryAllCompleted(this, new SearchHistoryAllCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchHistoryAllR", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SearchHistoryAllRet SearchHistoryAllR(string Machine, string Device, string UserName) {
            object[] results = this.Invoke("SearchHistoryAllR", new object[] {
                        Machine,
                        Device,
                        UserName});
            return ((SearchHistoryAllRet)(results[0]));
        }
        
        public void SearchHistoryAllRAsync(string Machine, string Device, string UserName) {
            this.SearchHistoryAllRAsync(Machine, Device, UserName, null);
        }
        
        public void SearchHistoryAllRAsync(string Machine, string Device, string UserName, object userState) {
            if ((this.SearchHistoryAllROperationCompleted == null)) {
                this.SearchHistoryAllROperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchHistoryAllROperationCompleted);
            }
            this.InvokeAsync("SearchHistoryAllR", new object[] {
                        Machine,
                        Device,
                        UserName}, this.SearchHistoryAllROperationCompleted, userState);
        }
        
        private void OnSearchHistoryAllROperationCompleted(object arg) {
            if ((this.SearchHistoryAllRCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchHistoryAllRCompleted(this, new SearchHistoryAllRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/DeviceRegistration", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeviceRegistration(string Machine, string MachineType, string UserName, string DeviceId, string DeviceType, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("DeviceRegistration", new object[] {
                        Machine,
                        MachineType,
                        UserName,
                        DeviceId,
                        DeviceType,
                        Success,
                        ErrorStr});
            Success = ((bool)(results[0]));
            ErrorStr = ((string)(results[1]));
        }
        
        public void DeviceRegistrationAsync(string Machine, string MachineType, string UserName, string DeviceId, string DeviceType, bool Success, string ErrorStr) {
            this.DeviceRegistrationAsync(Machine, MachineType, UserName, DeviceId, DeviceType, Success, ErrorStr, null);
        }
        
        public void DeviceRegistrationAsync(string Machine, string MachineType, string UserName, string DeviceId, string DeviceType, bool Success, string ErrorStr, object userState) {
            if ((this.DeviceRegistrationOperationCompleted == null)) {
                this.DeviceRegistrationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeviceRegistrationOperationCompleted);
            }
            this.InvokeAsync("DeviceRegistration", new object[] {
                        Machine,
                        MachineType,
                        UserName,
                        DeviceId,
                        DeviceType,
                        Success,
                        ErrorStr}, this.DeviceRegistrationOperationCompleted, userState);
        }
        
        private void OnDeviceRegistrationOperationCompleted(object arg) {
            if ((this.DeviceRegistrationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeviceRegistrationCompleted(this, new DeviceRegistrationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/DeviceRegistrationR", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Ret DeviceRegistrationR(string Machine, string MachineType, string UserName, string DeviceId, string DeviceType) {
            object[] results = this.Invoke("DeviceRegistrationR", new object[] {
                        Machine,
                        MachineType,
                        UserName,
                        DeviceId,
                        DeviceType});
            return ((Ret)(results[0]));
        }
        
        public void DeviceRegistrationRAsync(string Machine, string MachineType, string UserName, string DeviceId, string DeviceType) {
            this.DeviceRegistrationRAsync(Machine, MachineType, UserName, DeviceId, DeviceType, null);
        }
        
        public void DeviceRegistrationRAsync(string Machine, string MachineType, string UserName, string DeviceId, string DeviceType, object userState) {
            if ((this.DeviceRegistrationROperationCompleted == null)) {
                this.DeviceRegistrationROperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeviceRegistrationROperationCompleted);
            }
            this.InvokeAsync("DeviceRegistrationR", new object[] {
                        Machine,
                        MachineType,
                        UserName,
                        DeviceId,
                        DeviceType}, this.DeviceRegistrationROperationCompleted, userState);
        }
        
        private void OnDeviceRegistrationROperationCompleted(object arg) {
            if ((this.DeviceRegistrationRCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeviceRegistrationRCompleted(this, new DeviceRegistrationRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/DeviceRegistrationResultsEx", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeviceRegistrationResultsEx(string DeviceId, string Machine, ref bool RegistrationPending, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("DeviceRegistrationResultsEx", new object[] {
                        DeviceId,
                        Machine,
                        RegistrationPending,
                        Success,
                        ErrorStr});
            RegistrationPending = ((bool)(results[0]));
            Success = ((bool)(results[1]));
            ErrorStr = ((string)(results[2]));
        }
        
        public void DeviceRegistrationResultsExAsync(string DeviceId, string Machine, bool RegistrationPending, bool Success, string ErrorStr) {
            this.DeviceRegistrationResultsExAsync(DeviceId, Machine, RegistrationPending, Success, ErrorStr, null);
        }
        
        public void DeviceRegistrationResultsExAsync(string DeviceId, string Machine, bool RegistrationPending, bool Success, string ErrorStr, object userState) {
            if ((this.DeviceRegistrationResultsExOperationCompleted == null)) {
                this.DeviceRegistrationResultsExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeviceRegistrationResultsExOperationCompleted);
            }
            this.InvokeAsync("DeviceRegistrationResultsEx", new object[] {
                        DeviceId,
                        Machine,
                        RegistrationPending,
                        Success,
                        ErrorStr}, this.DeviceRegistrationResultsExOperationCompleted, userState);
        }
        
        private void OnDeviceRegistrationResultsExOperationCompleted(object arg) {
            if ((this.DeviceRegistrationResultsExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeviceRegistrationResultsExCompleted(this, new DeviceRegistrationResultsExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/DeviceRegistrationResults", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeviceRegistrationResults(string DeviceId, ref bool RegistrationPending, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("DeviceRegistrationResults", new object[] {
                        DeviceId,
                        RegistrationPending,
                        Success,
                        ErrorStr});
            RegistrationPending = ((bool)(results[0]));
            Success = ((bool)(results[1]));
            ErrorStr = ((string)(results[2]));
        }
        
        public void DeviceRegistrationResultsAsync(string DeviceId, bool RegistrationPending, bool Success, string ErrorStr) {
            this.DeviceRegistrationResultsAsync(DeviceId, RegistrationPending, Success, ErrorStr, null);
        }
        
        public void DeviceRegistrationResultsAsync(string DeviceId, bool RegistrationPending, bool Success, string ErrorStr, object userState) {
            if ((this.DeviceRegistrationResultsOperationCompleted == null)) {
                this.DeviceRegistrationResultsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeviceRegistrationResultsOperationCompleted);
            }
            this.InvokeAsync("DeviceRegistrationResults", new object[] {
                        DeviceId,
                        RegistrationPending,
                        Success,
                        ErrorStr}, this.DeviceRegistrationResultsOperationCompleted, userState);
        }
        
        private void OnDeviceRegistrationResultsOperationCompleted(object arg) {
            if ((this.DeviceRegistrationResultsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeviceRegistrationResultsCompleted(this, new DeviceRegistrationResultsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/DeviceRegistrationResultsR", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeviceRegistrationRet DeviceRegistrationResultsR(string DeviceId) {
            object[] results = this.Invoke("DeviceRegistrationResultsR", new object[] {
                        DeviceId});
            return ((DeviceRegistrationRet)(results[0]));
        }
        
        public void DeviceRegistrationResultsRAsync(string DeviceId) {
            this.DeviceRegistrationResultsRAsync(DeviceId, null);
        }
        
        public void DeviceRegistrationResultsRAsync(string DeviceId, object userState) {
            if ((this.DeviceRegistrationResultsROperationCompleted == null)) {
                this.DeviceRegistrationResultsROperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeviceRegistrationResultsROperationCompleted);
            }
            this.InvokeAsync("DeviceRegistrationResultsR", new object[] {
                        DeviceId}, this.DeviceRegistrationResultsROperationCompleted, userState);
        }
        
        private void OnDeviceRegistrationResultsROperationCompleted(object arg) {
            if ((this.DeviceRegistrationResultsRCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeviceRegistrationResultsRCompleted(this, new DeviceRegistrationResultsRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/UserLogon", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UserLogon(string UserName, string Password, ref bool Warning, ref string WarningMsg, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("UserLogon", new object[] {
                        UserName,
                        Password,
                        Warning,
                        WarningMsg,
                        Success,
                        ErrorStr});
            Warning = ((bool)(results[0]));
            WarningMsg = ((string)(results[1]));
            Success = ((bool)(results[2]));
            ErrorStr = ((string)(results[3]));
        }
        
        public void UserLogonAsync(string UserName, string Password, bool Warning, string WarningMsg, bool Success, string ErrorStr) {
            this.UserLogonAsync(UserName, Password, Warning, WarningMsg, Success, ErrorStr, null);
        }
        
        public void UserLogonAsync(string UserName, string Password, bool Warning, string WarningMsg, bool Success, string ErrorStr, object userState) {
            if ((this.UserLogonOperationCompleted == null)) {
                this.UserLogonOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserLogonOperationCompleted);
            }
            this.InvokeAsync("UserLogon", new object[] {
                        UserName,
                        Password,
                        Warning,
                        WarningMsg,
                        Success,
                        ErrorStr}, this.UserLogonOperationCompleted, userState);
        }
        
        private void OnUserLogonOperationCompleted(object arg) {
            if ((this.UserLogonCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserLogonCompleted(this, new UserLogonCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/UserLogonR", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UserLogonRet UserLogonR(string UserName, string Password) {
            object[] results = this.Invoke("UserLogonR", new object[] {
                        UserName,
                        Password});
            return ((UserLogonRet)(results[0]));
        }
        
        public void UserLogonRAsync(string UserName, string Password) {
            this.UserLogonRAsync(UserName, Password, null);
        }
        
        public void UserLogonRAsync(string UserName, string Password, object userState) {
            if ((this.UserLogonROperationCompleted == null)) {
                this.UserLogonROperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserLogonROperationCompleted);
            }
            this.InvokeAsync("UserLogonR", new object[] {
                        UserName,
                        Password}, this.UserLogonROperationCompleted, userState);
        }
        
        private void OnUserLogonROperationCompleted(object arg) {
            if ((this.UserLogonRCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserLogonRCompleted(this, new UserLogonRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/ChangePassword", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ChangePassword(string UserName, string Password, string NewPassword, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("ChangePassword", new object[] {
                        UserName,
                        Password,
                        NewPassword,
                        Success,
                        ErrorStr});
            Success = ((bool)(results[0]));
            ErrorStr = ((string)(results[1]));
        }
        
        public void ChangePasswordAsync(string UserName, string Password, string NewPassword, bool Success, string ErrorStr) {
            this.ChangePasswordAsync(UserName, Password, NewPassword, Success, ErrorStr, null);
        }
        
        public void ChangePasswordAsync(string UserName, string Password, string NewPassword, bool Success, string ErrorStr, object userState) {
            if ((this.ChangePasswordOperationCompleted == null)) {
                this.ChangePasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangePasswordOperationCompleted);
            }
            this.InvokeAsync("ChangePassword", new object[] {
                        UserName,
                        Password,
                        NewPassword,
                        Success,
                        ErrorStr}, this.ChangePasswordOperationCompleted, userState);
        }
        
        private void OnChangePasswordOperationCompleted(object arg) {
            if ((this.ChangePasswordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ChangePasswordCompleted(this, new ChangePasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchTCN", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SearchTCN(string ReferenceId, ref string TCN, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("SearchTCN", new object[] {
                        ReferenceId,
                        TCN,
                        Success,
                        ErrorStr});
            TCN = ((string)(results[0]));
            Success = ((bool)(results[1]));
            ErrorStr = ((string)(results[2]));
        }
        
        public void SearchTCNAsync(string ReferenceId, string TCN, bool Success, string ErrorStr) {
            this.SearchTCNAsync(ReferenceId, TCN, Success, ErrorStr, null);
        }
        
        public void SearchTCNAsync(string ReferenceId, string TCN, bool Success, string ErrorStr, object userState) {
            if ((this.SearchTCNOperationCompleted == null)) {
                this.SearchTCNOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchTCNOperationCompleted);
            }
            this.InvokeAsync("SearchTCN", new object[] {
                        ReferenceId,
                        TCN,
                        Success,
                        ErrorStr}, this.SearchTCNOperationCompleted, userState);
        }
        
        private void OnSearchTCNOperationCompleted(object arg) {
            if ((this.SearchTCNCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchTCNCompleted(this, new SearchTCNCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/SearchResultsRISC", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SearchResultsRISC(string ReferenceId, ref bool SearchPending, ref int NumberOfHits, ref string RISCStatus, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("SearchResultsRISC", new object[] {
                        ReferenceId,
                        SearchPending,
                        NumberOfHits,
                        RISCStatus,
                        Success,
                        ErrorStr});
            SearchPending = ((bool)(results[0]));
            NumberOfHits = ((int)(results[1]));
            RISCStatus = ((string)(results[2]));
            Success = ((bool)(results[3]));
            ErrorStr = ((string)(results[4]));
        }
        
        public void SearchResultsRISCAsync(string ReferenceId, bool SearchPending, int NumberOfHits, string RISCStatus, bool Success, string ErrorStr) {
            this.SearchResultsRISCAsync(ReferenceId, SearchPending, NumberOfHits, RISCStatus, Success, ErrorStr, null);
        }
        
        public void SearchResultsRISCAsync(string ReferenceId, bool SearchPending, int NumberOfHits, string RISCStatus, bool Success, string ErrorStr, object userState) {
            if ((this.SearchResultsRISCOperationCompleted == null)) {
                this.SearchResultsRISCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchResultsRISCOperationCompleted);
            }
            this.InvokeAsync("SearchResultsRISC", new object[] {
                        ReferenceId,
                        SearchPending,
                        NumberOfHits,
                        RISCStatus,
                        Success,
                        ErrorStr}, this.SearchResultsRISCOperationCompleted, userState);
        }
        
        private void OnSearchResultsRISCOperationCompleted(object arg) {
            if ((this.SearchResultsRISCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchResultsRISCCompleted(this, new SearchResultsRISCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/EnrollRetrieveFields", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnrollRetrieveFields(ref string[] DataPrompts, ref string[] DataTags, ref string[] DataTypes, ref int[] DataLengths, ref bool[] DataRequireds, ref int NumDataItems, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("EnrollRetrieveFields", new object[] {
                        DataPrompts,
                        DataTags,
                        DataTypes,
                        DataLengths,
                        DataRequireds,
                        NumDataItems,
                        Success,
                        ErrorStr});
            DataPrompts = ((string[])(results[0]));
            DataTags = ((string[])(results[1]));
            DataTypes = ((string[])(results[2]));
            DataLengths = ((int[])(results[3]));
            DataRequireds = ((bool[])(results[4]));
            NumDataItems = ((int)(results[5]));
            Success = ((bool)(results[6]));
            ErrorStr = ((string)(results[7]));
        }
        
        public void EnrollRetrieveFieldsAsync(string[] DataPrompts, string[] DataTags, string[] DataTypes, int[] DataLengths, bool[] DataRequireds, int NumDataItems, bool Success, string ErrorStr) {
            this.EnrollRetrieveFieldsAsync(DataPrompts, DataTags, DataTypes, DataLengths, DataRequireds, NumDataItems, Success, ErrorStr, null);
        }
        
        public void EnrollRetrieveFieldsAsync(string[] DataPrompts, string[] DataTags, string[] DataTypes, int[] DataLengths, bool[] DataRequireds, int NumDataItems, bool Success, string ErrorStr, object userState) {
            if ((this.EnrollRetrieveFieldsOperationCompleted == null)) {
                this.EnrollRetrieveFieldsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnrollRetrieveFieldsOperationCompleted);
            }
            this.InvokeAsync("EnrollRetrieveFields", new object[] {
                        DataPrompts,
                        DataTags,
                        DataTypes,
                        DataLengths,
                        DataRequireds,
                        NumDataItems,
                        Success,
                        ErrorStr}, this.EnrollRetrieveFieldsOperationCompleted, userState);
        }
        
        private void OnEnrollRetrieveFieldsOperationCompleted(object arg) {
            if ((this.EnrollRetrieveFieldsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnrollRetrieveFieldsCompleted(this, new EnrollRetrieveFieldsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/EnrollRetrieveCodes", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnrollRetrieveCodes(ref string[] DataTags, ref string[] Codes, ref string[] Descriptions, ref int NumCodes, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("EnrollRetrieveCodes", new object[] {
                        DataTags,
                        Codes,
                        Descriptions,
                        NumCodes,
                        Success,
                        ErrorStr});
            DataTags = ((string[])(results[0]));
            Codes = ((string[])(results[1]));
            Descriptions = ((string[])(results[2]));
            NumCodes = ((int)(results[3]));
            Success = ((bool)(results[4]));
            ErrorStr = ((string)(results[5]));
        }
        
        public void EnrollRetrieveCodesAsync(string[] DataTags, string[] Codes, string[] Descriptions, int NumCodes, bool Success, string ErrorStr) {
            this.EnrollRetrieveCodesAsync(DataTags, Codes, Descriptions, NumCodes, Success, ErrorStr, null);
        }
        
        public void EnrollRetrieveCodesAsync(string[] DataTags, string[] Codes, string[] Descriptions, int NumCodes, bool Success, string ErrorStr, object userState) {
            if ((this.EnrollRetrieveCodesOperationCompleted == null)) {
                this.EnrollRetrieveCodesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnrollRetrieveCodesOperationCompleted);
            }
            this.InvokeAsync("EnrollRetrieveCodes", new object[] {
                        DataTags,
                        Codes,
                        Descriptions,
                        NumCodes,
                        Success,
                        ErrorStr}, this.EnrollRetrieveCodesOperationCompleted, userState);
        }
        
        private void OnEnrollRetrieveCodesOperationCompleted(object arg) {
            if ((this.EnrollRetrieveCodesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnrollRetrieveCodesCompleted(this, new EnrollRetrieveCodesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/EnrollRetrieveImageTypes", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnrollRetrieveImageTypes(ref string[] ImageTypes, ref int NumImageTypes, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("EnrollRetrieveImageTypes", new object[] {
                        ImageTypes,
                        NumImageTypes,
                        Success,
                        ErrorStr});
            ImageTypes = ((string[])(results[0]));
            NumImageTypes = ((int)(results[1]));
            Success = ((bool)(results[2]));
            ErrorStr = ((string)(results[3]));
        }
        
        public void EnrollRetrieveImageTypesAsync(string[] ImageTypes, int NumImageTypes, bool Success, string ErrorStr) {
            this.EnrollRetrieveImageTypesAsync(ImageTypes, NumImageTypes, Success, ErrorStr, null);
        }
        
        public void EnrollRetrieveImageTypesAsync(string[] ImageTypes, int NumImageTypes, bool Success, string ErrorStr, object userState) {
            if ((this.EnrollRetrieveImageTypesOperationCompleted == null)) {
                this.EnrollRetrieveImageTypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnrollRetrieveImageTypesOperationCompleted);
            }
            this.InvokeAsync("EnrollRetrieveImageTypes", new object[] {
                        ImageTypes,
                        NumImageTypes,
                        Success,
                        ErrorStr}, this.EnrollRetrieveImageTypesOperationCompleted, userState);
        }
        
        private void OnEnrollRetrieveImageTypesOperationCompleted(object arg) {
            if ((this.EnrollRetrieveImageTypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnrollRetrieveImageTypesCompleted(this, new EnrollRetrieveImageTypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/EnrollSaveData", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnrollSaveData(string sKey, string[] sDataTags, string[] sDataValues, int iNumDataItems, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("EnrollSaveData", new object[] {
                        sKey,
                        sDataTags,
                        sDataValues,
                        iNumDataItems,
                        Success,
                        ErrorStr});
            Success = ((bool)(results[0]));
            ErrorStr = ((string)(results[1]));
        }
        
        public void EnrollSaveDataAsync(string sKey, string[] sDataTags, string[] sDataValues, int iNumDataItems, bool Success, string ErrorStr) {
            this.EnrollSaveDataAsync(sKey, sDataTags, sDataValues, iNumDataItems, Success, ErrorStr, null);
        }
        
        public void EnrollSaveDataAsync(string sKey, string[] sDataTags, string[] sDataValues, int iNumDataItems, bool Success, string ErrorStr, object userState) {
            if ((this.EnrollSaveDataOperationCompleted == null)) {
                this.EnrollSaveDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnrollSaveDataOperationCompleted);
            }
            this.InvokeAsync("EnrollSaveData", new object[] {
                        sKey,
                        sDataTags,
                        sDataValues,
                        iNumDataItems,
                        Success,
                        ErrorStr}, this.EnrollSaveDataOperationCompleted, userState);
        }
        
        private void OnEnrollSaveDataOperationCompleted(object arg) {
            if ((this.EnrollSaveDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnrollSaveDataCompleted(this, new EnrollSaveDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/EnrollSaveImage", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnrollSaveImage(string sKey, string sImageType, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] oImage, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("EnrollSaveImage", new object[] {
                        sKey,
                        sImageType,
                        oImage,
                        Success,
                        ErrorStr});
            Success = ((bool)(results[0]));
            ErrorStr = ((string)(results[1]));
        }
        
        public void EnrollSaveImageAsync(string sKey, string sImageType, byte[] oImage, bool Success, string ErrorStr) {
            this.EnrollSaveImageAsync(sKey, sImageType, oImage, Success, ErrorStr, null);
        }
        
        public void EnrollSaveImageAsync(string sKey, string sImageType, byte[] oImage, bool Success, string ErrorStr, object userState) {
            if ((this.EnrollSaveImageOperationCompleted == null)) {
                this.EnrollSaveImageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnrollSaveImageOperationCompleted);
            }
            this.InvokeAsync("EnrollSaveImage", new object[] {
                        sKey,
                        sImageType,
                        oImage,
                        Success,
                        ErrorStr}, this.EnrollSaveImageOperationCompleted, userState);
        }
        
        private void OnEnrollSaveImageOperationCompleted(object arg) {
            if ((this.EnrollSaveImageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnrollSaveImageCompleted(this, new EnrollSaveImageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/EnrollSaveFinger", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnrollSaveFinger(string sKey, string sFinger, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] oImageWSQ, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("EnrollSaveFinger", new object[] {
                        sKey,
                        sFinger,
                        oImageWSQ,
                        Success,
                        ErrorStr});
            Success = ((bool)(results[0]));
            ErrorStr = ((string)(results[1]));
        }
        
        public void EnrollSaveFingerAsync(string sKey, string sFinger, byte[] oImageWSQ, bool Success, string ErrorStr) {
            this.EnrollSaveFingerAsync(sKey, sFinger, oImageWSQ, Success, ErrorStr, null);
        }
        
        public void EnrollSaveFingerAsync(string sKey, string sFinger, byte[] oImageWSQ, bool Success, string ErrorStr, object userState) {
            if ((this.EnrollSaveFingerOperationCompleted == null)) {
                this.EnrollSaveFingerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnrollSaveFingerOperationCompleted);
            }
            this.InvokeAsync("EnrollSaveFinger", new object[] {
                        sKey,
                        sFinger,
                        oImageWSQ,
                        Success,
                        ErrorStr}, this.EnrollSaveFingerOperationCompleted, userState);
        }
        
        private void OnEnrollSaveFingerOperationCompleted(object arg) {
            if ((this.EnrollSaveFingerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnrollSaveFingerCompleted(this, new EnrollSaveFingerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/UserEnroll", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UserEnroll(string UserName, int FingerPosition, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] FingerWSQ, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("UserEnroll", new object[] {
                        UserName,
                        FingerPosition,
                        FingerWSQ,
                        Success,
                        ErrorStr});
            Success = ((bool)(results[0]));
            ErrorStr = ((string)(results[1]));
        }
        
        public void UserEnrollAsync(string UserName, int FingerPosition, byte[] FingerWSQ, bool Success, string ErrorStr) {
            this.UserEnrollAsync(UserName, FingerPosition, FingerWSQ, Success, ErrorStr, null);
        }
        
        public void UserEnrollAsync(string UserName, int FingerPosition, byte[] FingerWSQ, bool Success, string ErrorStr, object userState) {
            if ((this.UserEnrollOperationCompleted == null)) {
                this.UserEnrollOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserEnrollOperationCompleted);
            }
            this.InvokeAsync("UserEnroll", new object[] {
                        UserName,
                        FingerPosition,
                        FingerWSQ,
                        Success,
                        ErrorStr}, this.UserEnrollOperationCompleted, userState);
        }
        
        private void OnUserEnrollOperationCompleted(object arg) {
            if ((this.UserEnrollCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserEnrollCompleted(this, new UserEnrollCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/UserEnrollCheck", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UserEnrollCheck(string UserName, int FingerPosition, ref bool Found, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("UserEnrollCheck", new object[] {
                        UserName,
                        FingerPosition,
                        Found,
                        Success,
                        ErrorStr});
            Found = ((bool)(results[0]));
            Success = ((bool)(results[1]));
            ErrorStr = ((string)(results[2]));
        }
        
        public void UserEnrollCheckAsync(string UserName, int FingerPosition, bool Found, bool Success, string ErrorStr) {
            this.UserEnrollCheckAsync(UserName, FingerPosition, Found, Success, ErrorStr, null);
        }
        
        public void UserEnrollCheckAsync(string UserName, int FingerPosition, bool Found, bool Success, string ErrorStr, object userState) {
            if ((this.UserEnrollCheckOperationCompleted == null)) {
                this.UserEnrollCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserEnrollCheckOperationCompleted);
            }
            this.InvokeAsync("UserEnrollCheck", new object[] {
                        UserName,
                        FingerPosition,
                        Found,
                        Success,
                        ErrorStr}, this.UserEnrollCheckOperationCompleted, userState);
        }
        
        private void OnUserEnrollCheckOperationCompleted(object arg) {
            if ((this.UserEnrollCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserEnrollCheckCompleted(this, new UserEnrollCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/UserVerify", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UserVerify(string UserName, int FingerPosition, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] FingerWSQ, ref int MessageId, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("UserVerify", new object[] {
                        UserName,
                        FingerPosition,
                        FingerWSQ,
                        MessageId,
                        Success,
                        ErrorStr});
            MessageId = ((int)(results[0]));
            Success = ((bool)(results[1]));
            ErrorStr = ((string)(results[2]));
        }
        
        public void UserVerifyAsync(string UserName, int FingerPosition, byte[] FingerWSQ, int MessageId, bool Success, string ErrorStr) {
            this.UserVerifyAsync(UserName, FingerPosition, FingerWSQ, MessageId, Success, ErrorStr, null);
        }
        
        public void UserVerifyAsync(string UserName, int FingerPosition, byte[] FingerWSQ, int MessageId, bool Success, string ErrorStr, object userState) {
            if ((this.UserVerifyOperationCompleted == null)) {
                this.UserVerifyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserVerifyOperationCompleted);
            }
            this.InvokeAsync("UserVerify", new object[] {
                        UserName,
                        FingerPosition,
                        FingerWSQ,
                        MessageId,
                        Success,
                        ErrorStr}, this.UserVerifyOperationCompleted, userState);
        }
        
        private void OnUserVerifyOperationCompleted(object arg) {
            if ((this.UserVerifyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserVerifyCompleted(this, new UserVerifyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/UserVerifyCheck", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UserVerifyCheck(int MessageId, ref bool Pending, ref bool Verified, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("UserVerifyCheck", new object[] {
                        MessageId,
                        Pending,
                        Verified,
                        Success,
                        ErrorStr});
            Pending = ((bool)(results[0]));
            Verified = ((bool)(results[1]));
            Success = ((bool)(results[2]));
            ErrorStr = ((string)(results[3]));
        }
        
        public void UserVerifyCheckAsync(int MessageId, bool Pending, bool Verified, bool Success, string ErrorStr) {
            this.UserVerifyCheckAsync(MessageId, Pending, Verified, Success, ErrorStr, null);
        }
        
        public void UserVerifyCheckAsync(int MessageId, bool Pending, bool Verified, bool Success, string ErrorStr, object userState) {
            if ((this.UserVerifyCheckOperationCompleted == null)) {
                this.UserVerifyCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserVerifyCheckOperationCompleted);
            }
            this.InvokeAsync("UserVerifyCheck", new object[] {
                        MessageId,
                        Pending,
                        Verified,
                        Success,
                        ErrorStr}, this.UserVerifyCheckOperationCompleted, userState);
        }
        
        private void OnUserVerifyCheckOperationCompleted(object arg) {
            if ((this.UserVerifyCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserVerifyCheckCompleted(this, new UserVerifyCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/ReviewStatusList", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReviewStatusList(ref int[] Vals, ref string[] Descriptions, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("ReviewStatusList", new object[] {
                        Vals,
                        Descriptions,
                        Success,
                        ErrorStr});
            Vals = ((int[])(results[0]));
            Descriptions = ((string[])(results[1]));
            Success = ((bool)(results[2]));
            ErrorStr = ((string)(results[3]));
        }
        
        public void ReviewStatusListAsync(int[] Vals, string[] Descriptions, bool Success, string ErrorStr) {
            this.ReviewStatusListAsync(Vals, Descriptions, Success, ErrorStr, null);
        }
        
        public void ReviewStatusListAsync(int[] Vals, string[] Descriptions, bool Success, string ErrorStr, object userState) {
            if ((this.ReviewStatusListOperationCompleted == null)) {
                this.ReviewStatusListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReviewStatusListOperationCompleted);
            }
            this.InvokeAsync("ReviewStatusList", new object[] {
                        Vals,
                        Descriptions,
                        Success,
                        ErrorStr}, this.ReviewStatusListOperationCompleted, userState);
        }
        
        private void OnReviewStatusListOperationCompleted(object arg) {
            if ((this.ReviewStatusListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReviewStatusListCompleted(this, new ReviewStatusListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/ReviewStatusRetrieve", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReviewStatusRetrieve(string ReferenceId, ref int Val, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("ReviewStatusRetrieve", new object[] {
                        ReferenceId,
                        Val,
                        Success,
                        ErrorStr});
            Val = ((int)(results[0]));
            Success = ((bool)(results[1]));
            ErrorStr = ((string)(results[2]));
        }
        
        public void ReviewStatusRetrieveAsync(string ReferenceId, int Val, bool Success, string ErrorStr) {
            this.ReviewStatusRetrieveAsync(ReferenceId, Val, Success, ErrorStr, null);
        }
        
        public void ReviewStatusRetrieveAsync(string ReferenceId, int Val, bool Success, string ErrorStr, object userState) {
            if ((this.ReviewStatusRetrieveOperationCompleted == null)) {
                this.ReviewStatusRetrieveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReviewStatusRetrieveOperationCompleted);
            }
            this.InvokeAsync("ReviewStatusRetrieve", new object[] {
                        ReferenceId,
                        Val,
                        Success,
                        ErrorStr}, this.ReviewStatusRetrieveOperationCompleted, userState);
        }
        
        private void OnReviewStatusRetrieveOperationCompleted(object arg) {
            if ((this.ReviewStatusRetrieveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReviewStatusRetrieveCompleted(this, new ReviewStatusRetrieveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/ReviewStatusSet", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReviewStatusSet(string ReferenceId, int Val, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("ReviewStatusSet", new object[] {
                        ReferenceId,
                        Val,
                        Success,
                        ErrorStr});
            Success = ((bool)(results[0]));
            ErrorStr = ((string)(results[1]));
        }
        
        public void ReviewStatusSetAsync(string ReferenceId, int Val, bool Success, string ErrorStr) {
            this.ReviewStatusSetAsync(ReferenceId, Val, Success, ErrorStr, null);
        }
        
        public void ReviewStatusSetAsync(string ReferenceId, int Val, bool Success, string ErrorStr, object userState) {
            if ((this.ReviewStatusSetOperationCompleted == null)) {
                this.ReviewStatusSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReviewStatusSetOperationCompleted);
            }
            this.InvokeAsync("ReviewStatusSet", new object[] {
                        ReferenceId,
                        Val,
                        Success,
                        ErrorStr}, this.ReviewStatusSetOperationCompleted, userState);
        }
        
        private void OnReviewStatusSetOperationCompleted(object arg) {
            if ((this.ReviewStatusSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReviewStatusSetCompleted(this, new ReviewStatusSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/UserPasswordReset", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UserPasswordReset(string ID, string LastName, string FirstName, string Password, int FingerPosition, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] FingerWSQ, ref int MessageId, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("UserPasswordReset", new object[] {
                        ID,
                        LastName,
                        FirstName,
                        Password,
                        FingerPosition,
                        FingerWSQ,
                        MessageId,
                        Success,
                        ErrorStr});
            MessageId = ((int)(results[0]));
            Success = ((bool)(results[1]));
            ErrorStr = ((string)(results[2]));
        }
        
        public void UserPasswordResetAsync(string ID, string LastName, string FirstName, string Password, int FingerPosition, byte[] FingerWSQ, int MessageId, bool Success, string ErrorStr) {
            this.UserPasswordResetAsync(ID, LastName, FirstName, Password, FingerPosition, FingerWSQ, MessageId, Success, ErrorStr, null);
        }
        
        public void UserPasswordResetAsync(string ID, string LastName, string FirstName, string Password, int FingerPosition, byte[] FingerWSQ, int MessageId, bool Success, string ErrorStr, object userState) {
            if ((this.UserPasswordResetOperationCompleted == null)) {
                this.UserPasswordResetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserPasswordResetOperationCompleted);
            }
            this.InvokeAsync("UserPasswordReset", new object[] {
                        ID,
                        LastName,
                        FirstName,
                        Password,
                        FingerPosition,
                        FingerWSQ,
                        MessageId,
                        Success,
                        ErrorStr}, this.UserPasswordResetOperationCompleted, userState);
        }
        
        private void OnUserPasswordResetOperationCompleted(object arg) {
            if ((this.UserPasswordResetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserPasswordResetCompleted(this, new UserPasswordResetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://calnenex.com/FPS/FPSService/UserPasswordResetCheck", RequestNamespace="http://calnenex.com/FPS/FPSService", ResponseNamespace="http://calnenex.com/FPS/FPSService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UserPasswordResetCheck(int MessageId, ref bool Pending, ref bool PasswordReset, ref bool Success, ref string ErrorStr) {
            object[] results = this.Invoke("UserPasswordResetCheck", new object[] {
                        MessageId,
                        Pending,
                        PasswordReset,
                        Success,
                        ErrorStr});
            Pending = ((bool)(results[0]));
            PasswordReset = ((bool)(results[1]));
            Success = ((bool)(results[2]));
            ErrorStr = ((string)(results[3]));
        }
        
        public void UserPasswordResetCheckAsync(int MessageId, bool Pending, bool PasswordReset, bool Success, string ErrorStr) {
            this.UserPasswordResetCheckAsync(MessageId, Pending, PasswordReset, Success, ErrorStr, null);
        }
        
        public void UserPasswordResetCheckAsync(int MessageId, bool Pending, bool PasswordReset, bool Success, string ErrorStr, object userState) {
            if ((this.UserPasswordResetCheckOperationCompleted == null)) {
                this.UserPasswordResetCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserPasswordResetCheckOperationCompleted);
            }
            this.InvokeAsync("UserPasswordResetCheck", new object[] {
                        MessageId,
                        Pending,
                        PasswordReset,
                        Success,
                        ErrorStr}, this.UserPasswordResetCheckOperationCompleted, userState);
        }
        
        private void OnUserPasswordResetCheckOperationCompleted(object arg) {
            if ((this.UserPasswordResetCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserPasswordResetCheckCompleted(this, new UserPasswordResetCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2558.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://calnenex.com/FPS/FPSService")]
    public partial class SearchRet {
        
        private string referenceIdField;
        
        private bool successField;
        
        private string errorStrField;
        
        public string ReferenceId {
            get {
                return this.referenceIdField;
            }
            set {
                this.referenceIdField = value;
            }
        }
        
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public string ErrorStr {
            get {
                return this.errorStrField;
            }
            set {
                this.errorStrField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2558.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://calnenex.com/FPS/FPSService")]
    public partial class SearchResultsRet {
        
        private bool searchPendingField;
        
        private int numberOfHitsField;
        
        private bool successField;
        
        private string errorStrField;
        
        public bool SearchPending {
            get {
                return this.searchPendingField;
            }
            set {
                this.searchPendingField = value;
            }
        }
        
        public int NumberOfHits {
            get {
                return this.numberOfHitsField;
            }
            set {
                this.numberOfHitsField = value;
            }
        }
        
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public string ErrorStr {
            get {
                return this.errorStrField;
            }
            set {
                this.errorStrField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2558.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://calnenex.com/FPS/FPSService")]
    public partial class SearchResultReturnRet {
        
        private byte[] imageField;
        
        private string[] dataPromptsField;
        
        private string[] dataValsField;
        
        private int numDataItemsField;
        
        private bool successField;
        
        private string errorStrField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Image {
            get {
                return this.imageField;
            }
            set {
                this.imageField = value;
            }
        }
        
        public string[] DataPrompts {
            get {
                return this.dataPromptsField;
            }
            set {
                this.dataPromptsField = value;
            }
        }
        
        public string[] DataVals {
            get {
                return this.dataValsField;
            }
            set {
                this.dataValsField = value;
            }
        }
        
        public int NumDataItems {
            get {
                return this.numDataItemsField;
            }
            set {
                this.numDataItemsField = value;
            }
        }
        
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public string ErrorStr {
            get {
                return this.errorStrField;
            }
            set {
                this.errorStrField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2558.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://calnenex.com/FPS/FPSService")]
    public partial class SearchResultReturnTRet {
        
        private string imageField;
        
        private string[] dataPromptsField;
        
        private string[] dataValsField;
        
        private int numDataItemsField;
        
        private bool successField;
        
        private string errorStrField;
        
        public string Image {
            get {
                return this.imageField;
            }
            set {
                this.imageField = value;
            }
        }
        
        public string[] DataPrompts {
            get {
                return this.dataPromptsField;
            }
            set {
                this.dataPromptsField = value;
            }
        }
        
        public string[] DataVals {
            get {
                return this.dataValsField;
            }
            set {
                this.dataValsField = value;
            }
        }
        
        public int NumDataItems {
            get {
                return this.numDataItemsField;
            }
            set {
                this.numDataItemsField = value;
            }
        }
        
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public string ErrorStr {
            get {
                return this.errorStrField;
            }
            set {
                this.errorStrField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2558.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://calnenex.com/FPS/FPSService")]
    public partial class SearchHistoryRet {
        
        private string[] referenceIdsField;
        
        private int referenceIdsCountField;
        
        private bool successField;
        
        private string errorStrField;
        
        public string[] ReferenceIds {
            get {
                return this.referenceIdsField;
            }
            set {
                this.referenceIdsField = value;
            }
        }
        
        public int ReferenceIdsCount {
            get {
                return this.referenceIdsCountField;
            }
            set {
                this.referenceIdsCountField = value;
            }
        }
        
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public string ErrorStr {
            get {
                return this.errorStrField;
            }
            set {
                this.errorStrField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2558.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://calnenex.com/FPS/FPSService")]
    public partial class SearchHistoryAllRet {
        
        private string[] referenceIdsField;
        
        private int referenceIdsCountField;
        
        private bool[] searchPendingField;
        
        private int[] numberOfHitsField;
        
        private bool[] searchFailureField;
        
        private string[] searchFailureMsgField;
        
        private string[] searchDTField;
        
        private bool successField;
        
        private string errorStrField;
        
        public string[] ReferenceIds {
            get {
                return this.referenceIdsField;
            }
            set {
                this.referenceIdsField = value;
            }
        }
        
        public int ReferenceIdsCount {
            get {
                return this.referenceIdsCountField;
            }
            set {
                this.referenceIdsCountField = value;
            }
        }
        
        public bool[] SearchPending {
            get {
                return this.searchPendingField;
            }
            set {
                this.searchPendingField = value;
            }
        }
        
        public int[] NumberOfHits {
            get {
                return this.numberOfHitsField;
            }
            set {
                this.numberOfHitsField = value;
            }
        }
        
        public bool[] SearchFailure {
            get {
                return this.searchFailureField;
            }
            set {
                this.searchFailureField = value;
            }
        }
        
        public string[] SearchFailureMsg {
            get {
                return this.searchFailureMsgField;
            }
            set {
                this.searchFailureMsgField = value;
            }
        }
        
        public string[] SearchDT {
            get {
                return this.searchDTField;
            }
            set {
                this.searchDTField = value;
            }
        }
        
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public string ErrorStr {
            get {
                return this.errorStrField;
            }
            set {
                this.errorStrField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2558.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://calnenex.com/FPS/FPSService")]
    public partial class Ret {
        
        private bool successField;
        
        private string errorStrField;
        
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public string ErrorStr {
            get {
                return this.errorStrField;
            }
            set {
                this.errorStrField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2558.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://calnenex.com/FPS/FPSService")]
    public partial class DeviceRegistrationRet {
        
        private bool registrationPendingField;
        
        private bool successField;
        
        private string errorStrField;
        
        public bool RegistrationPending {
            get {
                return this.registrationPendingField;
            }
            set {
                this.registrationPendingField = value;
            }
        }
        
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public string ErrorStr {
            get {
                return this.errorStrField;
            }
            set {
                this.errorStrField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2558.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://calnenex.com/FPS/FPSService")]
    public partial class UserLogonRet {
        
        private bool warningField;
        
        private string warningMsgField;
        
        private bool successField;
        
        private string errorStrField;
        
        public bool Warning {
            get {
                return this.warningField;
            }
            set {
                this.warningField = value;
            }
        }
        
        public string WarningMsg {
            get {
                return this.warningMsgField;
            }
            set {
                this.warningMsgField = value;
            }
        }
        
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public string ErrorStr {
            get {
                return this.errorStrField;
            }
            set {
                this.errorStrField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchResultTypesCompletedEventHandler(object sender, SearchResultTypesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchResultTypesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchResultTypesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int ResultTypeNum {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public string[] ResultType {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[1]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[2]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchResultsMultiCompletedEventHandler(object sender, SearchResultsMultiCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchResultsMultiCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchResultsMultiCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int ResultTypeNum {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public string[] ResultType {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[1]));
            }
        }
        
        public bool[] SearchPending {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool[])(this.results[2]));
            }
        }
        
        public int[] NumberOfHits {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int[])(this.results[3]));
            }
        }
        
        public bool[] ResultTypeSuccess {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool[])(this.results[4]));
            }
        }
        
        public string[] ResultTypeErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[5]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[6]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[7]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void ReviewCommentSetCompletedEventHandler(object sender, ReviewCommentSetCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ReviewCommentSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ReviewCommentSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void ReviewCommentRetrieveCompletedEventHandler(object sender, ReviewCommentRetrieveCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ReviewCommentRetrieveCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ReviewCommentRetrieveCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Comment {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchQueueCompletedEventHandler(object sender, SearchQueueCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchQueueCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchQueueCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string ReferenceId {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchQueueWSQCompletedEventHandler(object sender, SearchQueueWSQCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchQueueWSQCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchQueueWSQCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string ReferenceId {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchActivateCompletedEventHandler(object sender, SearchActivateCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchActivateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchActivateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void DeviceConnectedCompletedEventHandler(object sender, DeviceConnectedCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DeviceConnectedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeviceConnectedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchRFPsCompletedEventHandler(object sender, SearchRFPsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchRFPsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchRFPsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int RFPNum {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public string[] RFP {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[1]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[2]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void RFPSetCompletedEventHandler(object sender, RFPSetCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RFPSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RFPSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Device {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public string RFP {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[2]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void RFPGetCompletedEventHandler(object sender, RFPGetCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RFPGetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RFPGetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Device {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public string RFP {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[2]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void RFPSetDUCompletedEventHandler(object sender, RFPSetDUCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RFPSetDUCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RFPSetDUCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Device {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public string UserName {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public string RFP {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[3]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[4]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void RFPGetDUCompletedEventHandler(object sender, RFPGetDUCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RFPGetDUCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RFPGetDUCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Device {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public string UserName {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public string RFP {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[3]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[4]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void UserDeleteCompletedEventHandler(object sender, UserDeleteCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UserDeleteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UserDeleteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void UserQuestionFoundCompletedEventHandler(object sender, UserQuestionFoundCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UserQuestionFoundCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UserQuestionFoundCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Found {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void UserQuestionListCompletedEventHandler(object sender, UserQuestionListCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UserQuestionListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UserQuestionListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int QuestionTotal {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public int[] QuestionNumber {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int[])(this.results[1]));
            }
        }
        
        public string[] Question {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[2]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[3]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[4]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void UserQuestionSaveCompletedEventHandler(object sender, UserQuestionSaveCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UserQuestionSaveCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UserQuestionSaveCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void UserQuestionRetrieveCompletedEventHandler(object sender, UserQuestionRetrieveCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UserQuestionRetrieveCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UserQuestionRetrieveCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Question {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void UserQuestionCheckCompletedEventHandler(object sender, UserQuestionCheckCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UserQuestionCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UserQuestionCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Verified {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchTwoFingerSlapCompletedEventHandler(object sender, SearchTwoFingerSlapCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchTwoFingerSlapCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchTwoFingerSlapCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string ReferenceId {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchCompletedEventHandler(object sender, SearchCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string ReferenceId {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchRCompletedEventHandler(object sender, SearchRCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchRCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchRCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SearchRet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SearchRet)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchRTCompletedEventHandler(object sender, SearchRTCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchRTCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchRTCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SearchRet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SearchRet)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchWSQCompletedEventHandler(object sender, SearchWSQCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchWSQCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchWSQCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string ReferenceId {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchResultsCompletedEventHandler(object sender, SearchResultsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchResultsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchResultsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool SearchPending {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public int NumberOfHits {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[2]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchResultsRCompletedEventHandler(object sender, SearchResultsRCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchResultsRCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchResultsRCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SearchResultsRet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SearchResultsRet)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchResultReturnCompletedEventHandler(object sender, SearchResultReturnCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchResultReturnCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchResultReturnCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public byte[] Image {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
        
        public string[] DataPrompts {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[1]));
            }
        }
        
        public string[] DataVals {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[2]));
            }
        }
        
        public int NumDataItems {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[3]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[4]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[5]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchResultReturnRCompletedEventHandler(object sender, SearchResultReturnRCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchResultReturnRCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchResultReturnRCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SearchResultReturnRet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SearchResultReturnRet)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchResultReturnRTCompletedEventHandler(object sender, SearchResultReturnRTCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchResultReturnRTCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchResultReturnRTCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SearchResultReturnTRet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SearchResultReturnTRet)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchResultDataReturnCompletedEventHandler(object sender, SearchResultDataReturnCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchResultDataReturnCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchResultDataReturnCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string[] DataPrompts {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
        
        public string[] DataVals {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[1]));
            }
        }
        
        public int NumDataItems {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[2]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[3]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[4]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchResultThumbnailReturnCompletedEventHandler(object sender, SearchResultThumbnailReturnCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchResultThumbnailReturnCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchResultThumbnailReturnCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public byte[] Image {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchHistoryCompletedEventHandler(object sender, SearchHistoryCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchHistoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchHistoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string[] ReferenceIds {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
        
        public int ReferenceIdsCount {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[2]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchHistoryRCompletedEventHandler(object sender, SearchHistoryRCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchHistoryRCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchHistoryRCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SearchHistoryRet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SearchHistoryRet)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchHistoryAllCompletedEventHandler(object sender, SearchHistoryAllCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchHistoryAllCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchHistoryAllCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string[] ReferenceIds {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
        
        public int ReferenceIdsCount {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
        
        public bool[] SearchPending {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool[])(this.results[2]));
            }
        }
        
        public int[] NumberOfHits {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int[])(this.results[3]));
            }
        }
        
        public bool[] SearchFailure {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool[])(this.results[4]));
            }
        }
        
        public string[] SearchFailureMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[5]));
            }
        }
        
        public string[] SearchDT {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[6]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[7]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[8]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchHistoryAllRCompletedEventHandler(object sender, SearchHistoryAllRCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchHistoryAllRCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchHistoryAllRCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SearchHistoryAllRet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SearchHistoryAllRet)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void DeviceRegistrationCompletedEventHandler(object sender, DeviceRegistrationCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DeviceRegistrationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeviceRegistrationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void DeviceRegistrationRCompletedEventHandler(object sender, DeviceRegistrationRCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DeviceRegistrationRCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeviceRegistrationRCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Ret Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Ret)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void DeviceRegistrationResultsExCompletedEventHandler(object sender, DeviceRegistrationResultsExCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DeviceRegistrationResultsExCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeviceRegistrationResultsExCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool RegistrationPending {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void DeviceRegistrationResultsCompletedEventHandler(object sender, DeviceRegistrationResultsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DeviceRegistrationResultsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeviceRegistrationResultsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool RegistrationPending {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void DeviceRegistrationResultsRCompletedEventHandler(object sender, DeviceRegistrationResultsRCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DeviceRegistrationResultsRCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeviceRegistrationResultsRCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public DeviceRegistrationRet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DeviceRegistrationRet)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void UserLogonCompletedEventHandler(object sender, UserLogonCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UserLogonCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UserLogonCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Warning {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string WarningMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[2]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void UserLogonRCompletedEventHandler(object sender, UserLogonRCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UserLogonRCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UserLogonRCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public UserLogonRet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((UserLogonRet)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void ChangePasswordCompletedEventHandler(object sender, ChangePasswordCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ChangePasswordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ChangePasswordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchTCNCompletedEventHandler(object sender, SearchTCNCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchTCNCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchTCNCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string TCN {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SearchResultsRISCCompletedEventHandler(object sender, SearchResultsRISCCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchResultsRISCCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchResultsRISCCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool SearchPending {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public int NumberOfHits {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
        
        public string RISCStatus {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[3]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[4]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void EnrollRetrieveFieldsCompletedEventHandler(object sender, EnrollRetrieveFieldsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EnrollRetrieveFieldsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EnrollRetrieveFieldsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string[] DataPrompts {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
        
        public string[] DataTags {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[1]));
            }
        }
        
        public string[] DataTypes {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[2]));
            }
        }
        
        public int[] DataLengths {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int[])(this.results[3]));
            }
        }
        
        public bool[] DataRequireds {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool[])(this.results[4]));
            }
        }
        
        public int NumDataItems {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[5]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[6]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[7]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void EnrollRetrieveCodesCompletedEventHandler(object sender, EnrollRetrieveCodesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EnrollRetrieveCodesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EnrollRetrieveCodesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string[] DataTags {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
        
        public string[] Codes {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[1]));
            }
        }
        
        public string[] Descriptions {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[2]));
            }
        }
        
        public int NumCodes {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[3]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[4]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[5]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void EnrollRetrieveImageTypesCompletedEventHandler(object sender, EnrollRetrieveImageTypesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EnrollRetrieveImageTypesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EnrollRetrieveImageTypesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string[] ImageTypes {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
        
        public int NumImageTypes {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[2]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void EnrollSaveDataCompletedEventHandler(object sender, EnrollSaveDataCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EnrollSaveDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EnrollSaveDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void EnrollSaveImageCompletedEventHandler(object sender, EnrollSaveImageCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EnrollSaveImageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EnrollSaveImageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void EnrollSaveFingerCompletedEventHandler(object sender, EnrollSaveFingerCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EnrollSaveFingerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EnrollSaveFingerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void UserEnrollCompletedEventHandler(object sender, UserEnrollCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UserEnrollCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UserEnrollCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void UserEnrollCheckCompletedEventHandler(object sender, UserEnrollCheckCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UserEnrollCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UserEnrollCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Found {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void UserVerifyCompletedEventHandler(object sender, UserVerifyCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UserVerifyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UserVerifyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int MessageId {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void UserVerifyCheckCompletedEventHandler(object sender, UserVerifyCheckCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UserVerifyCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UserVerifyCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Pending {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public bool Verified {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[2]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void ReviewStatusListCompletedEventHandler(object sender, ReviewStatusListCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ReviewStatusListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ReviewStatusListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int[] Vals {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int[])(this.results[0]));
            }
        }
        
        public string[] Descriptions {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[1]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[2]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void ReviewStatusRetrieveCompletedEventHandler(object sender, ReviewStatusRetrieveCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ReviewStatusRetrieveCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ReviewStatusRetrieveCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Val {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void ReviewStatusSetCompletedEventHandler(object sender, ReviewStatusSetCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ReviewStatusSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ReviewStatusSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void UserPasswordResetCompletedEventHandler(object sender, UserPasswordResetCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UserPasswordResetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UserPasswordResetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int MessageId {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void UserPasswordResetCheckCompletedEventHandler(object sender, UserPasswordResetCheckCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UserPasswordResetCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UserPasswordResetCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Pending {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public bool PasswordReset {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public bool Success {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[2]));
            }
        }
        
        public string ErrorStr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }
}

#pragma warning restore 1591
