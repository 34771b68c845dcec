namespace ZennoRel.IxtafenCRMAPI {
    using System.Data;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class IxtafenCRM_XML_APISoapClient : System.ServiceModel.ClientBase<IxtafenCRM_XML_APISoap>, IxtafenCRM_XML_APISoap {
        
        public IxtafenCRM_XML_APISoapClient() {
        }
        
        public IxtafenCRM_XML_APISoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public IxtafenCRM_XML_APISoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public IxtafenCRM_XML_APISoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public IxtafenCRM_XML_APISoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool DeleteMassMail(string strUID, string strPWD, int Idockey) {
            return base.Channel.DeleteMassMail(strUID, strPWD, Idockey);
        }
        
        public System.Data.DataSet GetMassMail(string strUID, string strPWD, int Idockey) {
            return base.Channel.GetMassMail(strUID, strPWD, Idockey);
        }
        
        public int AddHoldings(string strUID, string strPWD, string xmlData) {
            return base.Channel.AddHoldings(strUID, strPWD, xmlData);
        }
        
        public bool UpdateHoldings(string strUID, string strPWD, string xmlData) {
            return base.Channel.UpdateHoldings(strUID, strPWD, xmlData);
        }
        
        public bool DeleteHoldings(string strUID, string strPWD, int Iholdingskey) {
            return base.Channel.DeleteHoldings(strUID, strPWD, Iholdingskey);
        }
        
        public bool DeleteAccountFromHoldings(string strUID, string strPWD, int Iholdingskey) {
            return base.Channel.DeleteAccountFromHoldings(strUID, strPWD, Iholdingskey);
        }
        
        public int AddPerformance(string strUID, string strPWD, string xmlData) {
            return base.Channel.AddPerformance(strUID, strPWD, xmlData);
        }
        
        public bool UpdatePerformance(string strUID, string strPWD, string xmlData) {
            return base.Channel.UpdatePerformance(strUID, strPWD, xmlData);
        }
        
        public bool DeletePerformance(string strUID, string strPWD, int Iperformancekey) {
            return base.Channel.DeletePerformance(strUID, strPWD, Iperformancekey);
        }
        
        public bool DeleteAccountFromPerformance(string strUID, string strPWD, int Iperformancekey) {
            return base.Channel.DeleteAccountFromPerformance(strUID, strPWD, Iperformancekey);
        }
        
        public int AddAccountAsset(string strUID, string strPWD, string xmlData) {
            return base.Channel.AddAccountAsset(strUID, strPWD, xmlData);
        }
        
        public bool UpdateAccountAsset(string strUID, string strPWD, string xmlData) {
            return base.Channel.UpdateAccountAsset(strUID, strPWD, xmlData);
        }
        
        public bool DeleteAccountAsset(string strUID, string strPWD, int Iaccountassetkey) {
            return base.Channel.DeleteAccountAsset(strUID, strPWD, Iaccountassetkey);
        }
        
        public bool DeleteAccountFromAcctAsset(string strUID, string strPWD, int Iaccountassetkey) {
            return base.Channel.DeleteAccountFromAcctAsset(strUID, strPWD, Iaccountassetkey);
        }
        
        public System.Xml.XmlNode SaveFundSaleSummary(string userId, string password, string xmlData) {
            return base.Channel.SaveFundSaleSummary(userId, password, xmlData);
        }
        
        public string GetFundSaleSummary(string userId, string password, int iFundKey) {
            return base.Channel.GetFundSaleSummary(userId, password, iFundKey);
        }
        
        public string GetFundSaleSummaryByBusinessOrContact(string userId, string password, int iBusConKey) {
            return base.Channel.GetFundSaleSummaryByBusinessOrContact(userId, password, iBusConKey);
        }
        
        public bool DeleteFundSaleSummary(string userId, string password, int iFundKey) {
            return base.Channel.DeleteFundSaleSummary(userId, password, iFundKey);
        }
        
        public bool DeleteFundSaleSummaryByBusinessOrContact(string userId, string password, int iBusConKey) {
            return base.Channel.DeleteFundSaleSummaryByBusinessOrContact(userId, password, iBusConKey);
        }
        
        public string GetTeamNamesForUser(string userId, string password, string repName) {
            return base.Channel.GetTeamNamesForUser(userId, password, repName);
        }
        
        public string SaveDealFlow(string userId, string password, string xmlData) {
            return base.Channel.SaveDealFlow(userId, password, xmlData);
        }
        
        public string DeleteDealFlow(string userId, string password, int iDealFlowKey) {
            return base.Channel.DeleteDealFlow(userId, password, iDealFlowKey);
        }
        
        public string DeleteDealFlowFromBusiness(string userId, string password, int iBusKey, string iDealFlowKeys) {
            return base.Channel.DeleteDealFlowFromBusiness(userId, password, iBusKey, iDealFlowKeys);
        }
        
        public string GetDealFlow(string userId, string password, int iDealFlowKey) {
            return base.Channel.GetDealFlow(userId, password, iDealFlowKey);
        }
        
        public string GetDealFlowForBusiness(string userId, string password, int iBusKey) {
            return base.Channel.GetDealFlowForBusiness(userId, password, iBusKey);
        }
        
        public string SaveDealInfo(string userId, string password, string xmlData) {
            return base.Channel.SaveDealInfo(userId, password, xmlData);
        }
        
        public string DeleteDealInfo(string userId, string password, int iDealInfoKey) {
            return base.Channel.DeleteDealInfo(userId, password, iDealInfoKey);
        }
        
        public string DeleteDealInfoFromDealFlow(string userId, string password, int iDealFlowKey, string iDealInfoKeys) {
            return base.Channel.DeleteDealInfoFromDealFlow(userId, password, iDealFlowKey, iDealInfoKeys);
        }
        
        public string GetDealInfo(string userId, string password, int iDealInfoKey) {
            return base.Channel.GetDealInfo(userId, password, iDealInfoKey);
        }
        
        public string GetDealInfoForDealFlow(string userId, string password, int iDealFlowKey) {
            return base.Channel.GetDealInfoForDealFlow(userId, password, iDealFlowKey);
        }
        
        public string SaveFinancials(string userId, string password, string xmlData) {
            return base.Channel.SaveFinancials(userId, password, xmlData);
        }
        
        public string DeleteFinancials(string userId, string password, int iFinancialsKey) {
            return base.Channel.DeleteFinancials(userId, password, iFinancialsKey);
        }
        
        public string DeleteFinancialsFromDealFlow(string userId, string password, int iDealFlowKey, string iFinancialsKeys) {
            return base.Channel.DeleteFinancialsFromDealFlow(userId, password, iDealFlowKey, iFinancialsKeys);
        }
        
        public string GetFinancials(string userId, string password, int iFinancialsKey) {
            return base.Channel.GetFinancials(userId, password, iFinancialsKey);
        }
        
        public string GetFinancialsForDealFlow(string userId, string password, int iDealFlowKey) {
            return base.Channel.GetFinancialsForDealFlow(userId, password, iDealFlowKey);
        }
        
        public string SaveRevenueHistory(string userId, string password, string xmlData) {
            return base.Channel.SaveRevenueHistory(userId, password, xmlData);
        }
        
        public string DeleteRevenueHistory(string userId, string password, int iRevenueHistoryKey) {
            return base.Channel.DeleteRevenueHistory(userId, password, iRevenueHistoryKey);
        }
        
        public string DeleteRevenueHistoryFromDealFlow(string userId, string password, int iDealFlowKey, string iRevenueHistoryKeys) {
            return base.Channel.DeleteRevenueHistoryFromDealFlow(userId, password, iDealFlowKey, iRevenueHistoryKeys);
        }
        
        public string GetRevenueHistory(string userId, string password, int iRevenueHistoryKey) {
            return base.Channel.GetRevenueHistory(userId, password, iRevenueHistoryKey);
        }
        
        public string GetRevenueHistoryForDealFlow(string userId, string password, int iDealFlowKey) {
            return base.Channel.GetRevenueHistoryForDealFlow(userId, password, iDealFlowKey);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddUnassignedEmailResponse IxtafenCRM_XML_APISoap.AddUnassignedEmail(AddUnassignedEmailRequest request) {
            return base.Channel.AddUnassignedEmail(request);
        }
        
        public int AddUnassignedEmail(string userId, string password, System.DateTime sentDate, string subject, string body, string htmlBody, string toAddresses, string fromAddress, string cc, string bcc, string doctype, string header, bool important, string direction, System.Nullable<System.DateTime> itemUtcStartDate) {
            AddUnassignedEmailRequest inValue = new AddUnassignedEmailRequest();
            inValue.userId = userId;
            inValue.password = password;
            inValue.sentDate = sentDate;
            inValue.subject = subject;
            inValue.body = body;
            inValue.htmlBody = htmlBody;
            inValue.toAddresses = toAddresses;
            inValue.fromAddress = fromAddress;
            inValue.cc = cc;
            inValue.bcc = bcc;
            inValue.doctype = doctype;
            inValue.header = header;
            inValue.important = important;
            inValue.direction = direction;
            inValue.itemUtcStartDate = itemUtcStartDate;
            AddUnassignedEmailResponse retVal = ((IxtafenCRM_XML_APISoap)(this)).AddUnassignedEmail(inValue);
            return retVal.AddUnassignedEmailResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddUnassignedEmailV2Response IxtafenCRM_XML_APISoap.AddUnassignedEmailV2(AddUnassignedEmailV2Request request) {
            return base.Channel.AddUnassignedEmailV2(request);
        }
        
        public int AddUnassignedEmailV2(string userId, string password, System.DateTime sentDate, string subject, string body, string htmlBody, string toAddresses, string fromAddress, string cc, string bcc, string doctype, string header, bool important, string direction, System.Nullable<System.DateTime> itemUtcStartDate, string cEmailId) {
            AddUnassignedEmailV2Request inValue = new AddUnassignedEmailV2Request();
            inValue.userId = userId;
            inValue.password = password;
            inValue.sentDate = sentDate;
            inValue.subject = subject;
            inValue.body = body;
            inValue.htmlBody = htmlBody;
            inValue.toAddresses = toAddresses;
            inValue.fromAddress = fromAddress;
            inValue.cc = cc;
            inValue.bcc = bcc;
            inValue.doctype = doctype;
            inValue.header = header;
            inValue.important = important;
            inValue.direction = direction;
            inValue.itemUtcStartDate = itemUtcStartDate;
            inValue.cEmailId = cEmailId;
            AddUnassignedEmailV2Response retVal = ((IxtafenCRM_XML_APISoap)(this)).AddUnassignedEmailV2(inValue);
            return retVal.AddUnassignedEmailV2Result;
        }
        
        public void UpdateUnassignedEmailcEmailId(string userId, string password, int unassignedKey, string cEmailId) {
            base.Channel.UpdateUnassignedEmailcEmailId(userId, password, unassignedKey, cEmailId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddUnassignedEmailAttachmentResponse IxtafenCRM_XML_APISoap.AddUnassignedEmailAttachment(AddUnassignedEmailAttachmentRequest request) {
            return base.Channel.AddUnassignedEmailAttachment(request);
        }
        
        public void AddUnassignedEmailAttachment(string userId, string password, int iuaekey, string filePath, byte[] document) {
            AddUnassignedEmailAttachmentRequest inValue = new AddUnassignedEmailAttachmentRequest();
            inValue.userId = userId;
            inValue.password = password;
            inValue.iuaekey = iuaekey;
            inValue.filePath = filePath;
            inValue.document = document;
            ((IxtafenCRM_XML_APISoap)(this)).AddUnassignedEmailAttachment(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddUnassignedActivityResponse IxtafenCRM_XML_APISoap.AddUnassignedActivity(AddUnassignedActivityRequest request) {
            return base.Channel.AddUnassignedActivity(request);
        }
        
        public int AddUnassignedActivity(string userId, string password, string activityType, System.DateTime startDate, System.DateTime endDate, string subject, string body, string recipients, string doctype, bool important, bool complete, System.Nullable<System.DateTime> itemUtcStartDate) {
            AddUnassignedActivityRequest inValue = new AddUnassignedActivityRequest();
            inValue.userId = userId;
            inValue.password = password;
            inValue.activityType = activityType;
            inValue.startDate = startDate;
            inValue.endDate = endDate;
            inValue.subject = subject;
            inValue.body = body;
            inValue.recipients = recipients;
            inValue.doctype = doctype;
            inValue.important = important;
            inValue.complete = complete;
            inValue.itemUtcStartDate = itemUtcStartDate;
            AddUnassignedActivityResponse retVal = ((IxtafenCRM_XML_APISoap)(this)).AddUnassignedActivity(inValue);
            return retVal.AddUnassignedActivityResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddUnassignedActivityV2Response IxtafenCRM_XML_APISoap.AddUnassignedActivityV2(AddUnassignedActivityV2Request request) {
            return base.Channel.AddUnassignedActivityV2(request);
        }

        public int AddUnassignedActivityV2(string userId, string password, string activityType, System.DateTime startDate, System.DateTime endDate, string subject, string body, string recipients, string doctype, bool important, bool complete, System.Nullable<System.DateTime> itemUtcStartDate, string cEmailId) {
            AddUnassignedActivityV2Request inValue = new AddUnassignedActivityV2Request();
            inValue.userId = userId;
            inValue.password = password;
            inValue.activityType = activityType;
            inValue.startDate = startDate;
            inValue.endDate = endDate;
            inValue.subject = subject;
            inValue.body = body;
            inValue.recipients = recipients;
            inValue.doctype = doctype;
            inValue.important = important;
            inValue.complete = complete;
            inValue.itemUtcStartDate = itemUtcStartDate;
            inValue.cEmailId = cEmailId;
            AddUnassignedActivityV2Response retVal = ((IxtafenCRM_XML_APISoap)(this)).AddUnassignedActivityV2(inValue);
            return retVal.AddUnassignedActivityV2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddUnassignedActivityAttachmentResponse IxtafenCRM_XML_APISoap.AddUnassignedActivityAttachment(AddUnassignedActivityAttachmentRequest request) {
            return base.Channel.AddUnassignedActivityAttachment(request);
        }
        
        public void AddUnassignedActivityAttachment(string userId, string password, int unassignedActivityKey, string filePath, byte[] document) {
            AddUnassignedActivityAttachmentRequest inValue = new AddUnassignedActivityAttachmentRequest();
            inValue.userId = userId;
            inValue.password = password;
            inValue.unassignedActivityKey = unassignedActivityKey;
            inValue.filePath = filePath;
            inValue.document = document;
            ((IxtafenCRM_XML_APISoap)(this)).AddUnassignedActivityAttachment(inValue);
        }
        
        public void AddUnassignedContacts(string userId, string password, UnassignedContact[] unassignedContacts) {
            base.Channel.AddUnassignedContacts(userId, password, unassignedContacts);
        }
        
        public bool AllowAddUnassignedContacts(string userId, string password) {
            return base.Channel.AllowAddUnassignedContacts(userId, password);
        }
        
        public System.Data.DataSet GetDataSet(string strUID, string strPWD, string[] Queries) {
            return base.Channel.GetDataSet(strUID, strPWD, Queries);
        }
        
        public bool DisableUser(string userId, string password, string userName) {
            return base.Channel.DisableUser(userId, password, userName);
        }
        
        public void AddEmailTemplateActivity(string userId, string password, string jobGuid) {
            base.Channel.AddEmailTemplateActivity(userId, password, jobGuid);
        }
        
        public void AddEmailTemplateMailTracking(string userId, string password, string jobGuid, string iconkeys) {
            base.Channel.AddEmailTemplateMailTracking(userId, password, jobGuid, iconkeys);
        }
        
        public int SaveAccountChildGrid1(string strUID, string strPWD, string xmlData) {
            return base.Channel.SaveAccountChildGrid1(strUID, strPWD, xmlData);
        }
        
        public int SaveAccountChildGrid2(string strUID, string strPWD, string xmlData) {
            return base.Channel.SaveAccountChildGrid2(strUID, strPWD, xmlData);
        }
        
        public int SaveAccountChildGrid3(string strUID, string strPWD, string xmlData) {
            return base.Channel.SaveAccountChildGrid3(strUID, strPWD, xmlData);
        }
        
        public int SaveAccountChildGrid4(string strUID, string strPWD, string xmlData) {
            return base.Channel.SaveAccountChildGrid4(strUID, strPWD, xmlData);
        }
        
        public string GetAccountChildGrid1(string strUID, string strPWD, int Id) {
            return base.Channel.GetAccountChildGrid1(strUID, strPWD, Id);
        }
        
        public string GetAccountChildGrid2(string strUID, string strPWD, int Id) {
            return base.Channel.GetAccountChildGrid2(strUID, strPWD, Id);
        }
        
        public string GetAccountChildGrid3(string strUID, string strPWD, int Id) {
            return base.Channel.GetAccountChildGrid3(strUID, strPWD, Id);
        }
        
        public string GetAccountChildGrid4(string strUID, string strPWD, int Id) {
            return base.Channel.GetAccountChildGrid4(strUID, strPWD, Id);
        }
        
        public string GetAccountChildGrid1Byiuserkey(string strUID, string strPWD, int Iuserkey) {
            return base.Channel.GetAccountChildGrid1Byiuserkey(strUID, strPWD, Iuserkey);
        }
        
        public string GetAccountChildGrid2Byiuserkey(string strUID, string strPWD, int Iuserkey) {
            return base.Channel.GetAccountChildGrid2Byiuserkey(strUID, strPWD, Iuserkey);
        }
        
        public string GetAccountChildGrid3Byiuserkey(string strUID, string strPWD, int Iuserkey) {
            return base.Channel.GetAccountChildGrid3Byiuserkey(strUID, strPWD, Iuserkey);
        }
        
        public string GetAccountChildGrid4Byiuserkey(string strUID, string strPWD, int Iuserkey) {
            return base.Channel.GetAccountChildGrid4Byiuserkey(strUID, strPWD, Iuserkey);
        }
        
        public bool DeleteAccountChildGrid1Byiuserkey(string strUID, string strPWD, int Iuserkey) {
            return base.Channel.DeleteAccountChildGrid1Byiuserkey(strUID, strPWD, Iuserkey);
        }
        
        public bool DeleteAccountChildGrid2Byiuserkey(string strUID, string strPWD, int Iuserkey) {
            return base.Channel.DeleteAccountChildGrid2Byiuserkey(strUID, strPWD, Iuserkey);
        }
        
        public bool DeleteAccountChildGrid3Byiuserkey(string strUID, string strPWD, int Iuserkey) {
            return base.Channel.DeleteAccountChildGrid3Byiuserkey(strUID, strPWD, Iuserkey);
        }
        
        public bool DeleteAccountChildGrid4Byiuserkey(string strUID, string strPWD, int Iuserkey) {
            return base.Channel.DeleteAccountChildGrid4Byiuserkey(strUID, strPWD, Iuserkey);
        }
        
        public bool DeleteAccountChildGrid1(string strUID, string strPWD, int id) {
            return base.Channel.DeleteAccountChildGrid1(strUID, strPWD, id);
        }
        
        public bool DeleteAccountChildGrid2(string strUID, string strPWD, int id) {
            return base.Channel.DeleteAccountChildGrid2(strUID, strPWD, id);
        }
        
        public bool DeleteAccountChildGrid3(string strUID, string strPWD, int id) {
            return base.Channel.DeleteAccountChildGrid3(strUID, strPWD, id);
        }
        
        public bool DeleteAccountChildGrid4(string strUID, string strPWD, int id) {
            return base.Channel.DeleteAccountChildGrid4(strUID, strPWD, id);
        }
        
        public string GetUsageData(string strUID, string strPWD) {
            return base.Channel.GetUsageData(strUID, strPWD);
        }
        
        public bool AuthorizeClientFromLive(string strEmail, string strToken) {
            return base.Channel.AuthorizeClientFromLive(strEmail, strToken);
        }
        
        public bool VerifySession(string strUID) {
            return base.Channel.VerifySession(strUID);
        }
        
        public string GetApplicationLoginToken(string strUID) {
            return base.Channel.GetApplicationLoginToken(strUID);
        }
        
        public string VerifyApplicationLoginToken(string strUID, string token) {
            return base.Channel.VerifyApplicationLoginToken(strUID, token);
        }
        
        public string GetRep(string pstrUID, string pstrPWD, string pstrcRep) {
            return base.Channel.GetRep(pstrUID, pstrPWD, pstrcRep);
        }
        
        public string GetRepAll(string pstrUID, string pstrPWD) {
            return base.Channel.GetRepAll(pstrUID, pstrPWD);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPickListinputtablenameandtag1 IxtafenCRM_XML_APISoap.GetPickListByTag(GetPickListinputtablenameandtag request) {
            return base.Channel.GetPickListByTag(request);
        }
        
        public string GetPickListByTag(string pstrUID, string pstrPWD, string pstrTableName, string pstrTag) {
            GetPickListinputtablenameandtag inValue = new GetPickListinputtablenameandtag();
            inValue.pstrUID = pstrUID;
            inValue.pstrPWD = pstrPWD;
            inValue.pstrTableName = pstrTableName;
            inValue.pstrTag = pstrTag;
            GetPickListinputtablenameandtag1 retVal = ((IxtafenCRM_XML_APISoap)(this)).GetPickListByTag(inValue);
            return retVal.GetPickListinputtablenameandtagResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPickListinputtablename1 IxtafenCRM_XML_APISoap.GetPickList(GetPickListinputtablename request) {
            return base.Channel.GetPickList(request);
        }
        
        public string GetPickList(string pstrUID, string pstrPWD, string pstrTableName) {
            GetPickListinputtablename inValue = new GetPickListinputtablename();
            inValue.pstrUID = pstrUID;
            inValue.pstrPWD = pstrPWD;
            inValue.pstrTableName = pstrTableName;
            GetPickListinputtablename1 retVal = ((IxtafenCRM_XML_APISoap)(this)).GetPickList(inValue);
            return retVal.GetPickListinputtablenameResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeletePicklistinputtablenameandtag1 IxtafenCRM_XML_APISoap.DeletePicklistByTag(DeletePicklistinputtablenameandtag request) {
            return base.Channel.DeletePicklistByTag(request);
        }
        
        public bool DeletePicklistByTag(string pstrUID, string pstrPWD, string pstrTableName, string pstrTag, string pstrDesc) {
            DeletePicklistinputtablenameandtag inValue = new DeletePicklistinputtablenameandtag();
            inValue.pstrUID = pstrUID;
            inValue.pstrPWD = pstrPWD;
            inValue.pstrTableName = pstrTableName;
            inValue.pstrTag = pstrTag;
            inValue.pstrDesc = pstrDesc;
            DeletePicklistinputtablenameandtag1 retVal = ((IxtafenCRM_XML_APISoap)(this)).DeletePicklistByTag(inValue);
            return retVal.DeletePicklistinputtablenameandtagResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeletePicklistinputtablename1 IxtafenCRM_XML_APISoap.DeletePicklist(DeletePicklistinputtablename request) {
            return base.Channel.DeletePicklist(request);
        }
        
        public bool DeletePicklist(string pstrUID, string pstrPWD, string pstrTableName, string pstrDesc) {
            DeletePicklistinputtablename inValue = new DeletePicklistinputtablename();
            inValue.pstrUID = pstrUID;
            inValue.pstrPWD = pstrPWD;
            inValue.pstrTableName = pstrTableName;
            inValue.pstrDesc = pstrDesc;
            DeletePicklistinputtablename1 retVal = ((IxtafenCRM_XML_APISoap)(this)).DeletePicklist(inValue);
            return retVal.DeletePicklistinputtablenameResult;
        }
        
        public bool UpdatePicklist(string pstrUID, string pstrPWD, string pstrXMLData) {
            return base.Channel.UpdatePicklist(pstrUID, pstrPWD, pstrXMLData);
        }
        
        public int AddPicklistItem(string userId, string password, string table, string tag, string description) {
            return base.Channel.AddPicklistItem(userId, password, table, tag, description);
        }
        
        public bool UpdateLabel(string pstrUID, string pstrPWD, string pstrTabelName, string pstrFieldName, string pstrNewValue) {
            return base.Channel.UpdateLabel(pstrUID, pstrPWD, pstrTabelName, pstrFieldName, pstrNewValue);
        }
        
        public string GetAccountAsset(string pstrUID, string pstrPWD, int pintiAccountAssetKey) {
            return base.Channel.GetAccountAsset(pstrUID, pstrPWD, pintiAccountAssetKey);
        }
        
        public string GetAccountAssetAll(string pstrUID, string pstrPWD) {
            return base.Channel.GetAccountAssetAll(pstrUID, pstrPWD);
        }
        
        public bool DeleteAccountAssetByIuserkey(string pstrUID, string pstrPWD, int pintIUserKey) {
            return base.Channel.DeleteAccountAssetByIuserkey(pstrUID, pstrPWD, pintIUserKey);
        }
        
        public string GetAsset(string strUID, string strPWD, int Iassetkey) {
            return base.Channel.GetAsset(strUID, strPWD, Iassetkey);
        }
        
        public string GetAssetAll(string strUID, string strPWD) {
            return base.Channel.GetAssetAll(strUID, strPWD);
        }
        
        public int SaveAsset(string strUID, string strPWD, string strXmlData) {
            return base.Channel.SaveAsset(strUID, strPWD, strXmlData);
        }
        
        public bool DeleteAsset(string strUID, string strPWD, int Iassetkey) {
            return base.Channel.DeleteAsset(strUID, strPWD, Iassetkey);
        }
        
        public bool DeleteAssetByBusiness(string strUID, string strPWD, int Ibuskey) {
            return base.Channel.DeleteAssetByBusiness(strUID, strPWD, Ibuskey);
        }
        
        public string GetPasst(string strUID, string strPWD, int Iassetkey) {
            return base.Channel.GetPasst(strUID, strPWD, Iassetkey);
        }
        
        public string GetPasstAll(string strUID, string strPWD) {
            return base.Channel.GetPasstAll(strUID, strPWD);
        }
        
        public int SavePasstAll(string strUID, string strPWD, string strXmlData) {
            return base.Channel.SavePasstAll(strUID, strPWD, strXmlData);
        }
        
        public bool DeletePassetall(string strUID, string strPWD, int Iassetkey) {
            return base.Channel.DeletePassetall(strUID, strPWD, Iassetkey);
        }
        
        public bool DeletePassetallByBusiness(string strUID, string strPWD, int Ibuskey) {
            return base.Channel.DeletePassetallByBusiness(strUID, strPWD, Ibuskey);
        }
        
        public string GetPerformance(string strUID, string strPWD, int Iperformancekey) {
            return base.Channel.GetPerformance(strUID, strPWD, Iperformancekey);
        }
        
        public string GetPerformanceAll(string strUID, string strPWD) {
            return base.Channel.GetPerformanceAll(strUID, strPWD);
        }
        
        public int SavePperformance(string strUID, string strPWD, string strXmlData) {
            return base.Channel.SavePperformance(strUID, strPWD, strXmlData);
        }
        
        public bool DeletePerformanceByiuserkey(string strUID, string strPWD, int Iuserkey) {
            return base.Channel.DeletePerformanceByiuserkey(strUID, strPWD, Iuserkey);
        }
        
        public string GetPholdings(string strUID, string strPWD, int Iholdingskey) {
            return base.Channel.GetPholdings(strUID, strPWD, Iholdingskey);
        }
        
        public string GetPholdingsAll(string strUID, string strPWD) {
            return base.Channel.GetPholdingsAll(strUID, strPWD);
        }
        
        public int SavePholdings(string strUID, string strPWD, string strXmlData) {
            return base.Channel.SavePholdings(strUID, strPWD, strXmlData);
        }
        
        public bool DeletePholdingsByiuserkey(string strUID, string strPWD, int Iuserkey) {
            return base.Channel.DeletePholdingsByiuserkey(strUID, strPWD, Iuserkey);
        }
        
        public System.Xml.XmlNode SaveBusiness(string strUID, string strPWD, string xmlData) {
            return base.Channel.SaveBusiness(strUID, strPWD, xmlData);
        }
        
        public System.Xml.XmlNode SaveContact(string strUID, string strPWD, string xmlData) {
            return base.Channel.SaveContact(strUID, strPWD, xmlData);
        }
        
        public System.Data.DataSet GetDictionary(string strUID, string strPWD, string strTab) {
            return base.Channel.GetDictionary(strUID, strPWD, strTab);
        }
        
        public System.Data.DataSet GetIxtafenCPickTable(string strUID, string strPWD, string strCPick) {
            return base.Channel.GetIxtafenCPickTable(strUID, strPWD, strCPick);
        }
        
        public System.Xml.XmlNode SaveActivity(string strUID, string strPWD, string xmlData) {
            return base.Channel.SaveActivity(strUID, strPWD, xmlData);
        }
        
        public System.Xml.XmlNode SaveDocument(string strUID, string strPWD, string xmlData) {
            return base.Channel.SaveDocument(strUID, strPWD, xmlData);
        }
        
        public System.Xml.XmlNode SaveMassMail(string strUID, string strPWD, string xmlData) {
            return base.Channel.SaveMassMail(strUID, strPWD, xmlData);
        }
        
        public System.Xml.XmlNode SaveOpportunity(string strUID, string strPWD, string xmlData) {
            return base.Channel.SaveOpportunity(strUID, strPWD, xmlData);
        }
        
        public System.Xml.XmlNode SaveAccount(string strUID, string strPWD, string xmlData) {
            return base.Channel.SaveAccount(strUID, strPWD, xmlData);
        }
        
        public System.Xml.XmlNode SaveAccountAsset(string strUID, string strPWD, string xmlData) {
            return base.Channel.SaveAccountAsset(strUID, strPWD, xmlData);
        }
        
        public System.Xml.XmlNode SavePerformance(string strUID, string strPWD, string xmlData) {
            return base.Channel.SavePerformance(strUID, strPWD, xmlData);
        }
        
        public System.Data.DataSet GetJobs(string strUID, string strPWD) {
            return base.Channel.GetJobs(strUID, strPWD);
        }
        
        public System.Data.DataSet GetTasks(string strUID, string strPWD, int job_id) {
            return base.Channel.GetTasks(strUID, strPWD, job_id);
        }
        
        public System.Data.DataSet GetTask(string strUID, string strPWD, int job_id, int task_id) {
            return base.Channel.GetTask(strUID, strPWD, job_id, task_id);
        }
        
        public System.Data.DataSet GetIxtafenTableNames(string strUID, string strPWD) {
            return base.Channel.GetIxtafenTableNames(strUID, strPWD);
        }
        
        public System.Data.DataSet GetJobTaskName(string strUID, string strPWD, string strJobID) {
            return base.Channel.GetJobTaskName(strUID, strPWD, strJobID);
        }
        
        public System.Data.DataSet GetIxtafenFieldNames(string strUID, string strPWD, string strTableName, string strField) {
            return base.Channel.GetIxtafenFieldNames(strUID, strPWD, strTableName, strField);
        }
        
        public System.Data.DataSet GetIxtafenBCFieldNames(string strUID, string strPWD, string strTableName, string strField) {
            return base.Channel.GetIxtafenBCFieldNames(strUID, strPWD, strTableName, strField);
        }
        
        public bool CreateTaskComplete(string strUID, string strPWD, int JobID, string strTaskName, string strTaskDesc, string Data_Map_xml, string Data_Schema_xsl) {
            return base.Channel.CreateTaskComplete(strUID, strPWD, JobID, strTaskName, strTaskDesc, Data_Map_xml, Data_Schema_xsl);
        }
        
        public bool DuplicateTaskForJob(string strUID, string strPWD, int iNewJobId, int iOrigingJobId) {
            return base.Channel.DuplicateTaskForJob(strUID, strPWD, iNewJobId, iOrigingJobId);
        }
        
        public bool DuplicateTask(string strUID, string strPWD, int iOriginTaskId, string strTaskName, string strTaskDesc) {
            return base.Channel.DuplicateTask(strUID, strPWD, iOriginTaskId, strTaskName, strTaskDesc);
        }
        
        public bool UpdateTaskPriority(string strUID, string strPWD, int JobID, int TaskID, int OrderSeq) {
            return base.Channel.UpdateTaskPriority(strUID, strPWD, JobID, TaskID, OrderSeq);
        }
        
        public bool DeleteJob(string strUID, string strPWD, int JobID) {
            return base.Channel.DeleteJob(strUID, strPWD, JobID);
        }
        
        public bool DeleteTask(string strUID, string strPWD, int JobID, int TaskID) {
            return base.Channel.DeleteTask(strUID, strPWD, JobID, TaskID);
        }
        
        public bool CreateJob(string strUID, string strPWD, string strJobName, string strJobDesc) {
            return base.Channel.CreateJob(strUID, strPWD, strJobName, strJobDesc);
        }
        
        public bool CreateTask(string strUID, string strPWD, int JobID, string strTaskName, string strTaskDesc) {
            return base.Channel.CreateTask(strUID, strPWD, JobID, strTaskName, strTaskDesc);
        }
        
        public bool updateJobDetails(string strUID, string strPWD, int JobID, System.DateTime dtStartDate, object dtExpiryDate, System.DateTime dtNextRunDate, string strEmailNotification) {
            return base.Channel.updateJobDetails(strUID, strPWD, JobID, dtStartDate, dtExpiryDate, dtNextRunDate, strEmailNotification);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateTaskwithreverseXSLT1 IxtafenCRM_XML_APISoap.updateTask(updateTaskwithreverseXSLT request) {
            return base.Channel.updateTask(request);
        }
        
        public bool updateTask(string strUID, string strPWD, int JobID, int TaskID, string Data_Map_xml, string Data_Schema_XSL, string Data_Schema_reverseXSL) {
            updateTaskwithreverseXSLT inValue = new updateTaskwithreverseXSLT();
            inValue.strUID = strUID;
            inValue.strPWD = strPWD;
            inValue.JobID = JobID;
            inValue.TaskID = TaskID;
            inValue.Data_Map_xml = Data_Map_xml;
            inValue.Data_Schema_XSL = Data_Schema_XSL;
            inValue.Data_Schema_reverseXSL = Data_Schema_reverseXSL;
            updateTaskwithreverseXSLT1 retVal = ((IxtafenCRM_XML_APISoap)(this)).updateTask(inValue);
            return retVal.updateTaskwithreverseXSLTResult;
        }
        
        public bool updateJob(string strUID, string strPWD, int jobID, System.DateTime dtUpdated) {
            return base.Channel.updateJob(strUID, strPWD, jobID, dtUpdated);
        }
        
        public bool UpdateXSLTEdit(string strUID, string strPWD, int pintTaskID, string pstrXSLT) {
            return base.Channel.UpdateXSLTEdit(strUID, strPWD, pintTaskID, pstrXSLT);
        }
        
        public bool UpdateReverseXSLT(string strUID, string strPWD, int pintTaskID, string pstrReverseXSLT) {
            return base.Channel.UpdateReverseXSLT(strUID, strPWD, pintTaskID, pstrReverseXSLT);
        }
        
        public bool updateJobRecurrence(string strUID, string strPWD, int jobID, int MaxOccur, string XMLReoccurPattern) {
            return base.Channel.updateJobRecurrence(strUID, strPWD, jobID, MaxOccur, XMLReoccurPattern);
        }
        
        public System.Data.DataSet getScheduledJobDetails(string strUID, string strPWD, int jobID) {
            return base.Channel.getScheduledJobDetails(strUID, strPWD, jobID);
        }
        
        public System.Data.DataSet getJobDetails(string strUID, string strPWD, int jobID) {
            return base.Channel.getJobDetails(strUID, strPWD, jobID);
        }
        
        public bool UpdateJobRunDetails(string strUID, string strPWD, int jobID) {
            return base.Channel.UpdateJobRunDetails(strUID, strPWD, jobID);
        }
        
        public System.Data.DataSet GetEmailList(string strUID, string strPWD, int job_id) {
            return base.Channel.GetEmailList(strUID, strPWD, job_id);
        }
        
        public string CheckJobValidity(string strUID, string strPWD, int JobID) {
            return base.Channel.CheckJobValidity(strUID, strPWD, JobID);
        }
        
        public string FetchObjectData(string strUID, string strPWD, string pstrTaskID, string strxmldata, string pstrPrimaryKeyField, string pstrPrimaryKeys) {
            return base.Channel.FetchObjectData(strUID, strPWD, pstrTaskID, strxmldata, pstrPrimaryKeyField, pstrPrimaryKeys);
        }
        
        public string UpdateTaskDetails(string strUID, string strPWD, string pstrTaskID, string strxmldata) {
            return base.Channel.UpdateTaskDetails(strUID, strPWD, pstrTaskID, strxmldata);
        }
        
        public string UpdateDataSource(string strUID, string strPWD, string pstrTaskID, string pstrxmldata) {
            return base.Channel.UpdateDataSource(strUID, strPWD, pstrTaskID, pstrxmldata);
        }
        
        public System.Data.DataSet GetTableContent(string strUID, string strPWD, string pstrTableName, string pstrPrimaryKeyField, string pstrPrimaryKeys, string pstrSelect) {
            return base.Channel.GetTableContent(strUID, strPWD, pstrTableName, pstrPrimaryKeyField, pstrPrimaryKeys, pstrSelect);
        }

        public System.Data.DataSet GetTaskDetails(string strUID, string strPWD, int jobID) {
            return base.Channel.GetTaskDetails(strUID, strPWD, jobID);
        }
        
        public bool DeleteObjectRecords(string strUID, string strPWD, string strIUserKey, string strTableName) {
            return base.Channel.DeleteObjectRecords(strUID, strPWD, strIUserKey, strTableName);
        }
        
        public string FetchPrimaryKeyValues(string pstrUID, string pstrPWD, string pstrTableName, string pstrPrimaryKey, string pstrSyncRule, string pstrQuery) {
            return base.Channel.FetchPrimaryKeyValues(pstrUID, pstrPWD, pstrTableName, pstrPrimaryKey, pstrSyncRule, pstrQuery);
        }

        public int AddBusiness(string strUID, string strPWD, string xmlData) {
            return base.Channel.AddBusiness(strUID, strPWD, xmlData);
        }
        
        public bool UpdateBusiness(string strUID, string strPWD, string xmlData) {
            return base.Channel.UpdateBusiness(strUID, strPWD, xmlData);
        }
        
        public bool DeleteBusiness(string strUID, string strPWD, int Ibuskey) {
            return base.Channel.DeleteBusiness(strUID, strPWD, Ibuskey);
        }
        
        public System.Data.DataSet GetBusiness(string strUID, string strPWD, int Ibuskey) {
            return base.Channel.GetBusiness(strUID, strPWD, Ibuskey);
        }
        
        public int AddContact(string strUID, string strPWD, string xmlData) {
            return base.Channel.AddContact(strUID, strPWD, xmlData);
        }
        
        public int AddContactWithWorkflow(string strUID, string strPWD, string xmlData, string dateFormat, string groupSeparator, string decimalSeparator) {
            return base.Channel.AddContactWithWorkflow(strUID, strPWD, xmlData, dateFormat, groupSeparator, decimalSeparator);
        }
        
        public bool UpdateContact(string strUID, string strPWD, string xmlData) {
            return base.Channel.UpdateContact(strUID, strPWD, xmlData);
        }
        
        public bool DeleteContact(string strUID, string strPWD, int Iconkey) {
            return base.Channel.DeleteContact(strUID, strPWD, Iconkey);
        }
        
        public System.Data.DataSet GetContact(string strUID, string strPWD, int Iconkey) {
            return base.Channel.GetContact(strUID, strPWD, Iconkey);
        }
        
        public int AddOpportunity(string strUID, string strPWD, string xmlData) {
            return base.Channel.AddOpportunity(strUID, strPWD, xmlData);
        }
        
        public bool UpdateOpportunity(string strUID, string strPWD, string xmlData) {
            return base.Channel.UpdateOpportunity(strUID, strPWD, xmlData);
        }
        
        public bool DeleteOpportunity(string strUID, string strPWD, int Iprodkey) {
            return base.Channel.DeleteOpportunity(strUID, strPWD, Iprodkey);
        }
        
        public System.Data.DataSet GetOpportunity(string strUID, string strPWD, int Iprodkey) {
            return base.Channel.GetOpportunity(strUID, strPWD, Iprodkey);
        }
        
        public int AddActivity(string strUID, string strPWD, string xmlData) {
            return base.Channel.AddActivity(strUID, strPWD, xmlData);
        }
        
        public int AddActivityWithWorkflow(string strUID, string strPWD, string xmlData, string dateFormat, string groupSeparator, string decimalSeparator) {
            return base.Channel.AddActivityWithWorkflow(strUID, strPWD, xmlData, dateFormat, groupSeparator, decimalSeparator);
        }
        
        public int AddClientIssue(string strUID, string strPWD, string xmlData) {
            return base.Channel.AddClientIssue(strUID, strPWD, xmlData);
        }
        
        public bool UpdateActivity(string strUID, string strPWD, string xmlData) {
            return base.Channel.UpdateActivity(strUID, strPWD, xmlData);
        }
        
        public bool LinkDocumentToActivity(string strUID, string strPWD, string xmlData) {
            return base.Channel.LinkDocumentToActivity(strUID, strPWD, xmlData);
        }
        
        public bool UpdateClientIssue(string strUID, string strPWD, string xmlData) {
            return base.Channel.UpdateClientIssue(strUID, strPWD, xmlData);
        }
        
        public bool DeleteActivity(string strUID, string strPWD, int Icomkey) {
            return base.Channel.DeleteActivity(strUID, strPWD, Icomkey);
        }
        
        public System.Data.DataSet GetActivity(string strUID, string strPWD, int Icomkey) {
            return base.Channel.GetActivity(strUID, strPWD, Icomkey);
        }
        
        public int AddAddress(string strUID, string strPWD, int Ibusconkey, string Cowner, string Ccompany, string Caddress1, string Caddress2, string Caddress3, string Ccity, string Cprovince, string Czippost, string cCountry, string Caddresstype, bool Lmailadd) {
            return base.Channel.AddAddress(strUID, strPWD, Ibusconkey, Cowner, Ccompany, Caddress1, Caddress2, Caddress3, Ccity, Cprovince, Czippost, cCountry, Caddresstype, Lmailadd);
        }
        
        public bool UpdateAddress(string strUID, string strPWD, int Iaddkey, string Cowner, string Ccompany, string Caddress1, string Caddress2, string Caddress3, string Ccity, string Cprovince, string Czippost, string cCountry, string Caddresstype, bool Lmailadd) {
            return base.Channel.UpdateAddress(strUID, strPWD, Iaddkey, Cowner, Ccompany, Caddress1, Caddress2, Caddress3, Ccity, Cprovince, Czippost, cCountry, Caddresstype, Lmailadd);
        }
        
        public System.Data.DataSet GetAddress(string strUID, string strPWD, int Iaddkey) {
            return base.Channel.GetAddress(strUID, strPWD, Iaddkey);
        }
        
        public bool DeleteAddress(string strUID, string strPWD, int Iaddkey) {
            return base.Channel.DeleteAddress(strUID, strPWD, Iaddkey);
        }
        
        public int AddKeyword(string strUID, string strPWD, int Ibusconkey, string Ctag, string Cdesc) {
            return base.Channel.AddKeyword(strUID, strPWD, Ibusconkey, Ctag, Cdesc);
        }
        
        public bool DeleteKeyword(string strUID, string strPWD, int Ibusconkey, string Ctag, string Cdesc) {
            return base.Channel.DeleteKeyword(strUID, strPWD, Ibusconkey, Ctag, Cdesc);
        }
        
        public int AddPhone(string strUID, string strPWD, int Ibusconkey, string Cowner, string Cnumber, string cPhoneType) {
            return base.Channel.AddPhone(strUID, strPWD, Ibusconkey, Cowner, Cnumber, cPhoneType);
        }
        
        public bool UpdatePhone(string strUID, string strPWD, int Iphonekey, string Cowner, string Cnumber, string cPhoneType) {
            return base.Channel.UpdatePhone(strUID, strPWD, Iphonekey, Cowner, Cnumber, cPhoneType);
        }
        
        public bool DeletePhone(string strUID, string strPWD, int Iphonekey) {
            return base.Channel.DeletePhone(strUID, strPWD, Iphonekey);
        }
        
        public System.Data.DataSet GetAllPhones(string strUID, string strPWD, int Ibusconkey) {
            return base.Channel.GetAllPhones(strUID, strPWD, Ibusconkey);
        }
        
        public int AddDocument(string strUID, string strPWD, string xmlData) {
            return base.Channel.AddDocument(strUID, strPWD, xmlData);
        }

        public int AddDocumentWithWorkflow(string strUID, string strPWD, string xmlData, string dateFormat, string groupSeparator, string decimalSeparator) {
            return base.Channel.AddDocumentWithWorkflow(strUID, strPWD, xmlData, dateFormat, groupSeparator, decimalSeparator);
        }
        
        public bool UpdateDocument(string strUID, string strPWD, string xmlData) {
            return base.Channel.UpdateDocument(strUID, strPWD, xmlData);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddAttachmentResponse IxtafenCRM_XML_APISoap.AddAttachment(AddAttachmentRequest request) {
            return base.Channel.AddAttachment(request);
        }
        
        public int AddAttachment(string strUID, string strPWD, int Idockey, string mDocPath, byte[] mDocument) {
            AddAttachmentRequest inValue = new AddAttachmentRequest();
            inValue.strUID = strUID;
            inValue.strPWD = strPWD;
            inValue.Idockey = Idockey;
            inValue.mDocPath = mDocPath;
            inValue.mDocument = mDocument;
            AddAttachmentResponse retVal = ((IxtafenCRM_XML_APISoap)(this)).AddAttachment(inValue);
            return retVal.AddAttachmentResult;
        }
        
        public bool DeleteAttachment(string strUID, string strPWD, int Idocembkey) {
            return base.Channel.DeleteAttachment(strUID, strPWD, Idocembkey);
        }
        
        public System.Data.DataSet GetAttachment(string strUID, string strPWD, int Idocembkey) {
            return base.Channel.GetAttachment(strUID, strPWD, Idocembkey);
        }
        
        public System.Data.DataSet GetAllAttachments(string strUID, string strPWD, int Idockey) {
            return base.Channel.GetAllAttachments(strUID, strPWD, Idockey);
        }
        
        public System.Data.DataSet GetDocument(string strUID, string strPWD, int Idockey) {
            return base.Channel.GetDocument(strUID, strPWD, Idockey);
        }
        
        public bool DeleteDocument(string strUID, string strPWD, int Idockey) {
            return base.Channel.DeleteDocument(strUID, strPWD, Idockey);
        }
        
        public int AddAccount(string strUID, string strPWD, string xmlData) {
            return base.Channel.AddAccount(strUID, strPWD, xmlData);
        }
        
        public bool UpdateAccount(string strUID, string strPWD, string xmlData) {
            return base.Channel.UpdateAccount(strUID, strPWD, xmlData);
        }
        
        public bool DeleteAccount(string strUID, string strPWD, int Iuserkey) {
            return base.Channel.DeleteAccount(strUID, strPWD, Iuserkey);
        }
        
        public System.Data.DataSet GetAccount(string strUID, string strPWD, int Iuserkey) {
            return base.Channel.GetAccount(strUID, strPWD, Iuserkey);
        }
        
        public System.Data.DataSet GetRecords(string strUID, string strPWD, string Query) {
            return base.Channel.GetRecords(strUID, strPWD, Query);
        }
        
        public bool IsSsoSite() {
            return base.Channel.IsSsoSite();
        }
        
        public bool IsSamlSite() {
            return base.Channel.IsSamlSite();
        }
        
        public int AddMassMail(string strUID, string strPWD, string xmlData) {
            return base.Channel.AddMassMail(strUID, strPWD, xmlData);
        }
        
        public bool UpdateMassMail(string strUID, string strPWD, string xmlData) {
            return base.Channel.UpdateMassMail(strUID, strPWD, xmlData);
        }
    }
}
