using System;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace ZennoRel.IxtafenCRMAPI
{
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddUnassignedEmailResponse", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class AddUnassignedEmailResponse
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 0)]
        public int AddUnassignedEmailResult;

        public AddUnassignedEmailResponse()
        {
        }

        public AddUnassignedEmailResponse(int AddUnassignedEmailResult)
        {
            this.AddUnassignedEmailResult = AddUnassignedEmailResult;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddUnassignedEmailV2Response", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class AddUnassignedEmailV2Response
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 0)]
        public int AddUnassignedEmailV2Result;

        public AddUnassignedEmailV2Response()
        {
        }

        public AddUnassignedEmailV2Response(int AddUnassignedEmailV2Result)
        {
            this.AddUnassignedEmailV2Result = AddUnassignedEmailV2Result;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddUnassignedEmailAttachmentResponse", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class AddUnassignedEmailAttachmentResponse
    {
        public AddUnassignedEmailAttachmentResponse()
        {
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddUnassignedActivityResponse", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class AddUnassignedActivityResponse
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 0)]
        public int AddUnassignedActivityResult;

        public AddUnassignedActivityResponse()
        {
        }

        public AddUnassignedActivityResponse(int AddUnassignedActivityResult)
        {
            this.AddUnassignedActivityResult = AddUnassignedActivityResult;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddUnassignedActivityV2", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class AddUnassignedActivityV2Request
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 0)]
        public string userId;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 1)]
        public string password;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 2)]
        public string activityType;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 3)]
        public System.DateTime startDate;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 4)]
        public System.DateTime endDate;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 5)]
        public string subject;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 6)]
        public string body;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 7)]
        public string recipients;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 8)]
        public string doctype;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 9)]
        public bool important;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 10)]
        public bool complete;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 11)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> itemUtcStartDate;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 12)]
        public string cEmailId;

        public AddUnassignedActivityV2Request()
        {
        }

        public AddUnassignedActivityV2Request(string userId, string password, string activityType, System.DateTime startDate, System.DateTime endDate, string subject, string body, string recipients, string doctype, bool important, bool complete, System.Nullable<System.DateTime> itemUtcStartDate, string cEmailId)
        {
            this.userId = userId;
            this.password = password;
            this.activityType = activityType;
            this.startDate = startDate;
            this.endDate = endDate;
            this.subject = subject;
            this.body = body;
            this.recipients = recipients;
            this.doctype = doctype;
            this.important = important;
            this.complete = complete;
            this.itemUtcStartDate = itemUtcStartDate;
            this.cEmailId = cEmailId;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddUnassignedActivityV2Response", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class AddUnassignedActivityV2Response
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 0)]
        public int AddUnassignedActivityV2Result;

        public AddUnassignedActivityV2Response()
        {
        }

        public AddUnassignedActivityV2Response(int AddUnassignedActivityV2Result)
        {
            this.AddUnassignedActivityV2Result = AddUnassignedActivityV2Result;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddUnassignedActivityAttachment", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class AddUnassignedActivityAttachmentRequest
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 0)]
        public string userId;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 1)]
        public string password;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 2)]
        public int unassignedActivityKey;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 3)]
        public string filePath;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 4)]
        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] document;

        public AddUnassignedActivityAttachmentRequest()
        {
        }

        public AddUnassignedActivityAttachmentRequest(string userId, string password, int unassignedActivityKey, string filePath, byte[] document)
        {
            this.userId = userId;
            this.password = password;
            this.unassignedActivityKey = unassignedActivityKey;
            this.filePath = filePath;
            this.document = document;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddUnassignedActivityAttachmentResponse", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class AddUnassignedActivityAttachmentResponse
    {
        public AddUnassignedActivityAttachmentResponse()
        {
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "GetPickListinputtablenameandtag", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class GetPickListinputtablenameandtag
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 0)]
        public string pstrUID;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 1)]
        public string pstrPWD;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 2)]
        public string pstrTableName;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 3)]
        public string pstrTag;

        public GetPickListinputtablenameandtag()
        {
        }

        public GetPickListinputtablenameandtag(string pstrUID, string pstrPWD, string pstrTableName, string pstrTag)
        {
            this.pstrUID = pstrUID;
            this.pstrPWD = pstrPWD;
            this.pstrTableName = pstrTableName;
            this.pstrTag = pstrTag;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "GetPickListinputtablenameandtagResponse", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class GetPickListinputtablenameandtag1
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 0)]
        public string GetPickListinputtablenameandtagResult;

        public GetPickListinputtablenameandtag1()
        {
        }

        public GetPickListinputtablenameandtag1(string GetPickListinputtablenameandtagResult)
        {
            this.GetPickListinputtablenameandtagResult = GetPickListinputtablenameandtagResult;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "GetPickListinputtablename", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class GetPickListinputtablename
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 0)]
        public string pstrUID;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 1)]
        public string pstrPWD;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 2)]
        public string pstrTableName;

        public GetPickListinputtablename()
        {
        }

        public GetPickListinputtablename(string pstrUID, string pstrPWD, string pstrTableName)
        {
            this.pstrUID = pstrUID;
            this.pstrPWD = pstrPWD;
            this.pstrTableName = pstrTableName;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "GetPickListinputtablenameResponse", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class GetPickListinputtablename1
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 0)]
        public string GetPickListinputtablenameResult;

        public GetPickListinputtablename1()
        {
        }

        public GetPickListinputtablename1(string GetPickListinputtablenameResult)
        {
            this.GetPickListinputtablenameResult = GetPickListinputtablenameResult;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "DeletePicklistinputtablenameandtag", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class DeletePicklistinputtablenameandtag
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 0)]
        public string pstrUID;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 1)]
        public string pstrPWD;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 2)]
        public string pstrTableName;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 3)]
        public string pstrTag;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 4)]
        public string pstrDesc;

        public DeletePicklistinputtablenameandtag()
        {
        }

        public DeletePicklistinputtablenameandtag(string pstrUID, string pstrPWD, string pstrTableName, string pstrTag, string pstrDesc)
        {
            this.pstrUID = pstrUID;
            this.pstrPWD = pstrPWD;
            this.pstrTableName = pstrTableName;
            this.pstrTag = pstrTag;
            this.pstrDesc = pstrDesc;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "DeletePicklistinputtablenameandtagResponse", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class DeletePicklistinputtablenameandtag1
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 0)]
        public bool DeletePicklistinputtablenameandtagResult;

        public DeletePicklistinputtablenameandtag1()
        {
        }

        public DeletePicklistinputtablenameandtag1(bool DeletePicklistinputtablenameandtagResult)
        {
            this.DeletePicklistinputtablenameandtagResult = DeletePicklistinputtablenameandtagResult;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "DeletePicklistinputtablename", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class DeletePicklistinputtablename
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 0)]
        public string pstrUID;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 1)]
        public string pstrPWD;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 2)]
        public string pstrTableName;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 3)]
        public string pstrDesc;

        public DeletePicklistinputtablename()
        {
        }

        public DeletePicklistinputtablename(string pstrUID, string pstrPWD, string pstrTableName, string pstrDesc)
        {
            this.pstrUID = pstrUID;
            this.pstrPWD = pstrPWD;
            this.pstrTableName = pstrTableName;
            this.pstrDesc = pstrDesc;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "DeletePicklistinputtablenameResponse", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class DeletePicklistinputtablename1
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 0)]
        public bool DeletePicklistinputtablenameResult;

        public DeletePicklistinputtablename1()
        {
        }

        public DeletePicklistinputtablename1(bool DeletePicklistinputtablenameResult)
        {
            this.DeletePicklistinputtablenameResult = DeletePicklistinputtablenameResult;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "updateTaskwithreverseXSLT", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class updateTaskwithreverseXSLT
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 0)]
        public string strUID;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 1)]
        public string strPWD;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 2)]
        public int JobID;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 3)]
        public int TaskID;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 4)]
        public string Data_Map_xml;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 5)]
        public string Data_Schema_XSL;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 6)]
        public string Data_Schema_reverseXSL;

        public updateTaskwithreverseXSLT()
        {
        }

        public updateTaskwithreverseXSLT(string strUID, string strPWD, int JobID, int TaskID, string Data_Map_xml, string Data_Schema_XSL, string Data_Schema_reverseXSL)
        {
            this.strUID = strUID;
            this.strPWD = strPWD;
            this.JobID = JobID;
            this.TaskID = TaskID;
            this.Data_Map_xml = Data_Map_xml;
            this.Data_Schema_XSL = Data_Schema_XSL;
            this.Data_Schema_reverseXSL = Data_Schema_reverseXSL;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "updateTaskwithreverseXSLTResponse", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class updateTaskwithreverseXSLT1
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 0)]
        public bool updateTaskwithreverseXSLTResult;

        public updateTaskwithreverseXSLT1()
        {
        }

        public updateTaskwithreverseXSLT1(bool updateTaskwithreverseXSLTResult)
        {
            this.updateTaskwithreverseXSLTResult = updateTaskwithreverseXSLTResult;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddAttachment", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class AddAttachmentRequest
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 0)]
        public string strUID;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 1)]
        public string strPWD;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 2)]
        public int Idockey;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 3)]
        public string mDocPath;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 4)]
        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] mDocument;

        public AddAttachmentRequest()
        {
        }

        public AddAttachmentRequest(string strUID, string strPWD, int Idockey, string mDocPath, byte[] mDocument)
        {
            this.strUID = strUID;
            this.strPWD = strPWD;
            this.Idockey = Idockey;
            this.mDocPath = mDocPath;
            this.mDocument = mDocument;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddAttachmentResponse", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class AddAttachmentResponse
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 0)]
        public int AddAttachmentResult;

        public AddAttachmentResponse()
        {
        }

        public AddAttachmentResponse(int AddAttachmentResult)
        {
            this.AddAttachmentResult = AddAttachmentResult;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.0.0")]
    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API")]
    public class UnassignedContact
    {
        [XmlElement(Order = 0)]
        public string EmailAddress { get; set; }

        [XmlElement(Order = 1)]
        public string ActivityType { get; set; }

        [XmlElement(Order = 2)]
        public System.DateTime StartDate { get; set; }

        [XmlElement(Order = 3)]
        public string Subject { get; set; }

        [XmlElement(Order = 4)]
        public string Rep { get; set; }

        [XmlElement(Order = 5)]
        public int UnassignedActivityKey { get; set; }

        [XmlElement(Order = 6)]
        public int UnassignedEmailKey { get; set; }

        [XmlElement(Order = 7)]
        public int Icomkey { get; set; }
    }
}
