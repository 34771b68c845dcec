namespace ZennoRel.IxtafenCRMAPI {
    using System.Data;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", ConfigurationName="IxtafenCRMAPI.IxtafenCRM_XML_APISoap")]
    public interface IxtafenCRM_XML_APISoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteMassMail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteMassMail(string strUID, string strPWD, int Idockey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetMassMail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetMassMail(string strUID, string strPWD, int Idockey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddHoldings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int AddHoldings(string strUID, string strPWD, string xmlData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdateHoldings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateHoldings(string strUID, string strPWD, string xmlData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteHoldings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteHoldings(string strUID, string strPWD, int Iholdingskey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteAccountFromHoldings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteAccountFromHoldings(string strUID, string strPWD, int Iholdingskey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddPerformance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int AddPerformance(string strUID, string strPWD, string xmlData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdatePerformance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdatePerformance(string strUID, string strPWD, string xmlData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeletePerformance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeletePerformance(string strUID, string strPWD, int Iperformancekey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteAccountFromPerformance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteAccountFromPerformance(string strUID, string strPWD, int Iperformancekey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddAccountAsset", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int AddAccountAsset(string strUID, string strPWD, string xmlData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdateAccountAsset", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateAccountAsset(string strUID, string strPWD, string xmlData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteAccountAsset", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteAccountAsset(string strUID, string strPWD, int Iaccountassetkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteAccountFromAcctAsset", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteAccountFromAcctAsset(string strUID, string strPWD, int Iaccountassetkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SaveFundSaleSummary", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SaveFundSaleSummary(string userId, string password, string xmlData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetFundSaleSummary", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetFundSaleSummary(string userId, string password, int iFundKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetFundSaleSummaryByBusinessOrContact", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetFundSaleSummaryByBusinessOrContact(string userId, string password, int iBusConKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteFundSaleSummary", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteFundSaleSummary(string userId, string password, int iFundKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteFundSaleSummaryByBusinessOrContact", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteFundSaleSummaryByBusinessOrContact(string userId, string password, int iBusConKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetTeamNamesForUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetTeamNamesForUser(string userId, string password, string repName);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SaveDealFlow", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SaveDealFlow(string userId, string password, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteDealFlow", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string DeleteDealFlow(string userId, string password, int iDealFlowKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteDealFlowFromBusiness", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string DeleteDealFlowFromBusiness(string userId, string password, int iBusKey, string iDealFlowKeys);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetDealFlow", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetDealFlow(string userId, string password, int iDealFlowKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetDealFlowForBusiness", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetDealFlowForBusiness(string userId, string password, int iBusKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SaveDealInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SaveDealInfo(string userId, string password, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteDealInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string DeleteDealInfo(string userId, string password, int iDealInfoKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteDealInfoFromDealFlow", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string DeleteDealInfoFromDealFlow(string userId, string password, int iDealFlowKey, string iDealInfoKeys);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetDealInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetDealInfo(string userId, string password, int iDealInfoKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetDealInfoForDealFlow", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetDealInfoForDealFlow(string userId, string password, int iDealFlowKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SaveFinancials", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SaveFinancials(string userId, string password, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteFinancials", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string DeleteFinancials(string userId, string password, int iFinancialsKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteFinancialsFromDealFlow", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string DeleteFinancialsFromDealFlow(string userId, string password, int iDealFlowKey, string iFinancialsKeys);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetFinancials", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetFinancials(string userId, string password, int iFinancialsKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetFinancialsForDealFlow", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetFinancialsForDealFlow(string userId, string password, int iDealFlowKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SaveRevenueHistory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SaveRevenueHistory(string userId, string password, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteRevenueHistory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string DeleteRevenueHistory(string userId, string password, int iRevenueHistoryKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteRevenueHistoryFromDealFlow", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string DeleteRevenueHistoryFromDealFlow(string userId, string password, int iDealFlowKey, string iRevenueHistoryKeys);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetRevenueHistory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetRevenueHistory(string userId, string password, int iRevenueHistoryKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetRevenueHistoryForDealFlow", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetRevenueHistoryForDealFlow(string userId, string password, int iDealFlowKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddUnassignedEmail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZennoRel.IxtafenCRMAPI.AddUnassignedEmailResponse AddUnassignedEmail(ZennoRel.IxtafenCRMAPI.AddUnassignedEmailRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddUnassignedEmailV2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZennoRel.IxtafenCRMAPI.AddUnassignedEmailV2Response AddUnassignedEmailV2(ZennoRel.IxtafenCRMAPI.AddUnassignedEmailV2Request request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdateUnassignedEmailcEmailId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void UpdateUnassignedEmailcEmailId(string userId, string password, int unassignedKey, string cEmailId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddUnassignedEmailAttachment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZennoRel.IxtafenCRMAPI.AddUnassignedEmailAttachmentResponse AddUnassignedEmailAttachment(ZennoRel.IxtafenCRMAPI.AddUnassignedEmailAttachmentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddUnassignedActivity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZennoRel.IxtafenCRMAPI.AddUnassignedActivityResponse AddUnassignedActivity(ZennoRel.IxtafenCRMAPI.AddUnassignedActivityRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddUnassignedActivityV2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZennoRel.IxtafenCRMAPI.AddUnassignedActivityV2Response AddUnassignedActivityV2(ZennoRel.IxtafenCRMAPI.AddUnassignedActivityV2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddUnassignedActivityAttachment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZennoRel.IxtafenCRMAPI.AddUnassignedActivityAttachmentResponse AddUnassignedActivityAttachment(ZennoRel.IxtafenCRMAPI.AddUnassignedActivityAttachmentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddUnassignedContacts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void AddUnassignedContacts(string userId, string password, ZennoRel.IxtafenCRMAPI.UnassignedContact[] unassignedContacts);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AllowAddUnassignedContacts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool AllowAddUnassignedContacts(string userId, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetDataSet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetDataSet(string strUID, string strPWD, string[] Queries);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DisableUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DisableUser(string userId, string password, string userName);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddEmailTemplateActivity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void AddEmailTemplateActivity(string userId, string password, string jobGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddEmailTemplateMailTracking", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void AddEmailTemplateMailTracking(string userId, string password, string jobGuid, string iconkeys);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SaveAccountChildGrid1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int SaveAccountChildGrid1(string strUID, string strPWD, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SaveAccountChildGrid2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int SaveAccountChildGrid2(string strUID, string strPWD, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SaveAccountChildGrid3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int SaveAccountChildGrid3(string strUID, string strPWD, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SaveAccountChildGrid4", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int SaveAccountChildGrid4(string strUID, string strPWD, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetAccountChildGrid1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAccountChildGrid1(string strUID, string strPWD, int Id);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetAccountChildGrid2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAccountChildGrid2(string strUID, string strPWD, int Id);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetAccountChildGrid3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAccountChildGrid3(string strUID, string strPWD, int Id);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetAccountChildGrid4", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAccountChildGrid4(string strUID, string strPWD, int Id);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetAccountChildGrid1Byiuserkey", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAccountChildGrid1Byiuserkey(string strUID, string strPWD, int Iuserkey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetAccountChildGrid2Byiuserkey", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAccountChildGrid2Byiuserkey(string strUID, string strPWD, int Iuserkey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetAccountChildGrid3Byiuserkey", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAccountChildGrid3Byiuserkey(string strUID, string strPWD, int Iuserkey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetAccountChildGrid4Byiuserkey", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAccountChildGrid4Byiuserkey(string strUID, string strPWD, int Iuserkey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteAccountChildGrid1Byiuserkey", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteAccountChildGrid1Byiuserkey(string strUID, string strPWD, int Iuserkey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteAccountChildGrid2Byiuserkey", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteAccountChildGrid2Byiuserkey(string strUID, string strPWD, int Iuserkey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteAccountChildGrid3Byiuserkey", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteAccountChildGrid3Byiuserkey(string strUID, string strPWD, int Iuserkey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteAccountChildGrid4Byiuserkey", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteAccountChildGrid4Byiuserkey(string strUID, string strPWD, int Iuserkey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteAccountChildGrid1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteAccountChildGrid1(string strUID, string strPWD, int id);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteAccountChildGrid2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteAccountChildGrid2(string strUID, string strPWD, int id);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteAccountChildGrid3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteAccountChildGrid3(string strUID, string strPWD, int id);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteAccountChildGrid4", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteAccountChildGrid4(string strUID, string strPWD, int id);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetUsageData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetUsageData(string strUID, string strPWD);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AuthorizeClientFromLive", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool AuthorizeClientFromLive(string strEmail, string strToken);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/VerifySession", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool VerifySession(string strUID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetApplicationLoginToken", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetApplicationLoginToken(string strUID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/VerifyApplicationLoginToken", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string VerifyApplicationLoginToken(string strUID, string token);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetRep", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetRep(string pstrUID, string pstrPWD, string pstrcRep);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetRepAll", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetRepAll(string pstrUID, string pstrPWD);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetPickList input tablename and tag", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZennoRel.IxtafenCRMAPI.GetPickListinputtablenameandtag1 GetPickListByTag(ZennoRel.IxtafenCRMAPI.GetPickListinputtablenameandtag request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetPickList input tablename", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZennoRel.IxtafenCRMAPI.GetPickListinputtablename1 GetPickList(ZennoRel.IxtafenCRMAPI.GetPickListinputtablename request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeletePicklist input tablename and tag", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZennoRel.IxtafenCRMAPI.DeletePicklistinputtablenameandtag1 DeletePicklistByTag(ZennoRel.IxtafenCRMAPI.DeletePicklistinputtablenameandtag request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeletePicklist input tablename", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZennoRel.IxtafenCRMAPI.DeletePicklistinputtablename1 DeletePicklist(ZennoRel.IxtafenCRMAPI.DeletePicklistinputtablename request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdatePicklist", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdatePicklist(string pstrUID, string pstrPWD, string pstrXMLData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddPicklistItem", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int AddPicklistItem(string userId, string password, string table, string tag, string description);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdateLabel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateLabel(string pstrUID, string pstrPWD, string pstrTabelName, string pstrFieldName, string pstrNewValue);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetAccountAsset", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAccountAsset(string pstrUID, string pstrPWD, int pintiAccountAssetKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetAccountAssetAll", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAccountAssetAll(string pstrUID, string pstrPWD);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteAccountAssetByIuserkey", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteAccountAssetByIuserkey(string pstrUID, string pstrPWD, int pintIUserKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetAsset", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAsset(string strUID, string strPWD, int Iassetkey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetAssetAll", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAssetAll(string strUID, string strPWD);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SaveAsset", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int SaveAsset(string strUID, string strPWD, string strXmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteAsset", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteAsset(string strUID, string strPWD, int Iassetkey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteAssetByBusiness", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteAssetByBusiness(string strUID, string strPWD, int Ibuskey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetPasst", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetPasst(string strUID, string strPWD, int Iassetkey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetPasstAll", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetPasstAll(string strUID, string strPWD);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SavePasstAll", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int SavePasstAll(string strUID, string strPWD, string strXmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeletePassetall", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeletePassetall(string strUID, string strPWD, int Iassetkey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeletePassetallByBusiness", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeletePassetallByBusiness(string strUID, string strPWD, int Ibuskey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetPerformance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetPerformance(string strUID, string strPWD, int Iperformancekey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetPerformanceAll", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetPerformanceAll(string strUID, string strPWD);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SavePperformance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int SavePperformance(string strUID, string strPWD, string strXmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeletePerformanceByiuserkey", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeletePerformanceByiuserkey(string strUID, string strPWD, int Iuserkey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetPholdings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetPholdings(string strUID, string strPWD, int Iholdingskey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetPholdingsAll", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetPholdingsAll(string strUID, string strPWD);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SavePholdings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int SavePholdings(string strUID, string strPWD, string strXmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeletePholdingsByiuserkey", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeletePholdingsByiuserkey(string strUID, string strPWD, int Iuserkey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SaveBusiness", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SaveBusiness(string strUID, string strPWD, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SaveContact", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SaveContact(string strUID, string strPWD, string xmlData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetDictionary", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetDictionary(string strUID, string strPWD, string strTab);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetIxtafenCPickTable", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetIxtafenCPickTable(string strUID, string strPWD, string strCPick);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SaveActivity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SaveActivity(string strUID, string strPWD, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SaveDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SaveDocument(string strUID, string strPWD, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SaveMassMail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SaveMassMail(string strUID, string strPWD, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SaveOpportunity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SaveOpportunity(string strUID, string strPWD, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SaveAccount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SaveAccount(string strUID, string strPWD, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SaveAccountAsset", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SaveAccountAsset(string strUID, string strPWD, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/SavePerformance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SavePerformance(string strUID, string strPWD, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetJobs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetJobs(string strUID, string strPWD);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetTasks", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetTasks(string strUID, string strPWD, int job_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetTask", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetTask(string strUID, string strPWD, int job_id, int task_id);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetIxtafenTableNames", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetIxtafenTableNames(string strUID, string strPWD);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetJobTaskName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetJobTaskName(string strUID, string strPWD, string strJobID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetIxtafenFieldNames", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetIxtafenFieldNames(string strUID, string strPWD, string strTableName, string strField);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetIxtafenBCFieldNames", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetIxtafenBCFieldNames(string strUID, string strPWD, string strTableName, string strField);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/CreateTaskComplete", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CreateTaskComplete(string strUID, string strPWD, int JobID, string strTaskName, string strTaskDesc, string Data_Map_xml, string Data_Schema_xsl);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DuplicateTaskForJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DuplicateTaskForJob(string strUID, string strPWD, int iNewJobId, int iOrigingJobId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DuplicateTask", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DuplicateTask(string strUID, string strPWD, int iOriginTaskId, string strTaskName, string strTaskDesc);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdateTaskPriority", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateTaskPriority(string strUID, string strPWD, int JobID, int TaskID, int OrderSeq);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteJob(string strUID, string strPWD, int JobID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteTask", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteTask(string strUID, string strPWD, int JobID, int TaskID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/CreateJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CreateJob(string strUID, string strPWD, string strJobName, string strJobDesc);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/CreateTask", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CreateTask(string strUID, string strPWD, int JobID, string strTaskName, string strTaskDesc);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/updateJobDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool updateJobDetails(string strUID, string strPWD, int JobID, System.DateTime dtStartDate, object dtExpiryDate, System.DateTime dtNextRunDate, string strEmailNotification);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/update Task with reverse XSLT", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZennoRel.IxtafenCRMAPI.updateTaskwithreverseXSLT1 updateTask(ZennoRel.IxtafenCRMAPI.updateTaskwithreverseXSLT request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/updateJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool updateJob(string strUID, string strPWD, int jobID, System.DateTime dtUpdated);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdateXSLTEdit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateXSLTEdit(string strUID, string strPWD, int pintTaskID, string pstrXSLT);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdateReverseXSLT", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateReverseXSLT(string strUID, string strPWD, int pintTaskID, string pstrReverseXSLT);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/updateJobRecurrence", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool updateJobRecurrence(string strUID, string strPWD, int jobID, int MaxOccur, string XMLReoccurPattern);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/getScheduledJobDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet getScheduledJobDetails(string strUID, string strPWD, int jobID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/getJobDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet getJobDetails(string strUID, string strPWD, int jobID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdateJobRunDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateJobRunDetails(string strUID, string strPWD, int jobID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetEmailList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetEmailList(string strUID, string strPWD, int job_id);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/CheckJobValidity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string CheckJobValidity(string strUID, string strPWD, int JobID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/FetchObjectData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string FetchObjectData(string strUID, string strPWD, string pstrTaskID, string strxmldata, string pstrPrimaryKeyField, string pstrPrimaryKeys);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdateTaskDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string UpdateTaskDetails(string strUID, string strPWD, string pstrTaskID, string strxmldata);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdateDataSource", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string UpdateDataSource(string strUID, string strPWD, string pstrTaskID, string pstrxmldata);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetTableContent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetTableContent(string strUID, string strPWD, string pstrTableName, string pstrPrimaryKeyField, string pstrPrimaryKeys, string pstrSelect);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetTaskDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetTaskDetails(string strUID, string strPWD, int jobID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteObjectRecords", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteObjectRecords(string strUID, string strPWD, string strIUserKey, string strTableName);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/FetchPrimaryKeyValues", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string FetchPrimaryKeyValues(string pstrUID, string pstrPWD, string pstrTableName, string pstrPrimaryKey, string pstrSyncRule, string pstrQuery);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddBusiness", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int AddBusiness(string strUID, string strPWD, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdateBusiness", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateBusiness(string strUID, string strPWD, string xmlData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteBusiness", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteBusiness(string strUID, string strPWD, int Ibuskey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetBusiness", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetBusiness(string strUID, string strPWD, int Ibuskey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddContact", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int AddContact(string strUID, string strPWD, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddContactWithWorkflow", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int AddContactWithWorkflow(string strUID, string strPWD, string xmlData, string dateFormat, string groupSeparator, string decimalSeparator);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdateContact", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateContact(string strUID, string strPWD, string xmlData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteContact", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteContact(string strUID, string strPWD, int Iconkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetContact", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetContact(string strUID, string strPWD, int Iconkey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddOpportunity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int AddOpportunity(string strUID, string strPWD, string xmlData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdateOpportunity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateOpportunity(string strUID, string strPWD, string xmlData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteOpportunity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteOpportunity(string strUID, string strPWD, int Iprodkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetOpportunity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetOpportunity(string strUID, string strPWD, int Iprodkey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddActivity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int AddActivity(string strUID, string strPWD, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddActivityWithWorkflow", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int AddActivityWithWorkflow(string strUID, string strPWD, string xmlData, string dateFormat, string groupSeparator, string decimalSeparator);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddClientIssue", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int AddClientIssue(string strUID, string strPWD, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdateActivity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateActivity(string strUID, string strPWD, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/LinkDocumentToActivity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool LinkDocumentToActivity(string strUID, string strPWD, string xmlData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdateClientIssue", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateClientIssue(string strUID, string strPWD, string xmlData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteActivity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteActivity(string strUID, string strPWD, int Icomkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetActivity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetActivity(string strUID, string strPWD, int Icomkey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddAddress", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int AddAddress(string strUID, string strPWD, int Ibusconkey, string Cowner, string Ccompany, string Caddress1, string Caddress2, string Caddress3, string Ccity, string Cprovince, string Czippost, string cCountry, string Caddresstype, bool Lmailadd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdateAddress", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateAddress(string strUID, string strPWD, int Iaddkey, string Cowner, string Ccompany, string Caddress1, string Caddress2, string Caddress3, string Ccity, string Cprovince, string Czippost, string cCountry, string Caddresstype, bool Lmailadd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetAddress", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetAddress(string strUID, string strPWD, int Iaddkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteAddress", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteAddress(string strUID, string strPWD, int Iaddkey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddKeyword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int AddKeyword(string strUID, string strPWD, int Ibusconkey, string Ctag, string Cdesc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteKeyword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteKeyword(string strUID, string strPWD, int Ibusconkey, string Ctag, string Cdesc);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddPhone", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int AddPhone(string strUID, string strPWD, int Ibusconkey, string Cowner, string Cnumber, string cPhoneType);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdatePhone", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdatePhone(string strUID, string strPWD, int Iphonekey, string Cowner, string Cnumber, string cPhoneType);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeletePhone", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeletePhone(string strUID, string strPWD, int Iphonekey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetAllPhones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetAllPhones(string strUID, string strPWD, int Ibusconkey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int AddDocument(string strUID, string strPWD, string xmlData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddDocumentWithWorkflow", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int AddDocumentWithWorkflow(string strUID, string strPWD, string xmlData, string dateFormat, string groupSeparator, string decimalSeparator);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdateDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateDocument(string strUID, string strPWD, string xmlData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddAttachment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZennoRel.IxtafenCRMAPI.AddAttachmentResponse AddAttachment(ZennoRel.IxtafenCRMAPI.AddAttachmentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteAttachment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteAttachment(string strUID, string strPWD, int Idocembkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetAttachment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetAttachment(string strUID, string strPWD, int Idocembkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetAllAttachments", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetAllAttachments(string strUID, string strPWD, int Idockey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetDocument(string strUID, string strPWD, int Idockey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteDocument(string strUID, string strPWD, int Idockey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddAccount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int AddAccount(string strUID, string strPWD, string xmlData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdateAccount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateAccount(string strUID, string strPWD, string xmlData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/DeleteAccount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteAccount(string strUID, string strPWD, int Iuserkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetAccount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetAccount(string strUID, string strPWD, int Iuserkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/GetRecords", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetRecords(string strUID, string strPWD, string Query);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/IsSsoSite", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsSsoSite();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/IsSamlSite", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsSamlSite();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/AddMassMail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int AddMassMail(string strUID, string strPWD, string xmlData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API/UpdateMassMail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateMassMail(string strUID, string strPWD, string xmlData);
    }
}
