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
    [MessageContract(WrapperName = "AddUnassignedEmail", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class AddUnassignedEmailRequest
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 0)]
        public string userId;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 1)]
        public string password;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 2)]
        public System.DateTime sentDate;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 3)]
        public string subject;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 4)]
        public string body;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 5)]
        public string htmlBody;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 6)]
        public string toAddresses;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 7)]
        public string fromAddress;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 8)]
        public string cc;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 9)]
        public string bcc;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 10)]
        public string doctype;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 11)]
        public string header;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 12)]
        public bool important;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 13)]
        public string direction;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 14)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> itemUtcStartDate;

        public AddUnassignedEmailRequest()
        {
        }

        public AddUnassignedEmailRequest(string userId, string password, System.DateTime sentDate, string subject, string body, string htmlBody, string toAddresses, string fromAddress, string cc, string bcc, string doctype, string header, bool important, string direction, System.Nullable<System.DateTime> itemUtcStartDate)
        {
            this.userId = userId;
            this.password = password;
            this.sentDate = sentDate;
            this.subject = subject;
            this.body = body;
            this.htmlBody = htmlBody;
            this.toAddresses = toAddresses;
            this.fromAddress = fromAddress;
            this.cc = cc;
            this.bcc = bcc;
            this.doctype = doctype;
            this.header = header;
            this.important = important;
            this.direction = direction;
            this.itemUtcStartDate = itemUtcStartDate;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddUnassignedEmailV2", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class AddUnassignedEmailV2Request
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 0)]
        public string userId;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 1)]
        public string password;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 2)]
        public System.DateTime sentDate;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 3)]
        public string subject;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 4)]
        public string body;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 5)]
        public string htmlBody;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 6)]
        public string toAddresses;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 7)]
        public string fromAddress;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 8)]
        public string cc;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 9)]
        public string bcc;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 10)]
        public string doctype;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 11)]
        public string header;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 12)]
        public bool important;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 13)]
        public string direction;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 14)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> itemUtcStartDate;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 15)]
        public string cEmailId;

        public AddUnassignedEmailV2Request()
        {
        }

        public AddUnassignedEmailV2Request(string userId, string password, System.DateTime sentDate, string subject, string body, string htmlBody, string toAddresses, string fromAddress, string cc, string bcc, string doctype, string header, bool important, string direction, System.Nullable<System.DateTime> itemUtcStartDate, string cEmailId)
        {
            this.userId = userId;
            this.password = password;
            this.sentDate = sentDate;
            this.subject = subject;
            this.body = body;
            this.htmlBody = htmlBody;
            this.toAddresses = toAddresses;
            this.fromAddress = fromAddress;
            this.cc = cc;
            this.bcc = bcc;
            this.doctype = doctype;
            this.header = header;
            this.important = important;
            this.direction = direction;
            this.itemUtcStartDate = itemUtcStartDate;
            this.cEmailId = cEmailId;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddUnassignedEmailAttachment", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class AddUnassignedEmailAttachmentRequest
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 0)]
        public string userId;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 1)]
        public string password;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 2)]
        public int iuaekey;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 3)]
        public string filePath;

        [MessageBodyMember(Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", Order = 4)]
        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] document;

        public AddUnassignedEmailAttachmentRequest()
        {
        }

        public AddUnassignedEmailAttachmentRequest(string userId, string password, int iuaekey, string filePath, byte[] document)
        {
            this.userId = userId;
            this.password = password;
            this.iuaekey = iuaekey;
            this.filePath = filePath;
            this.document = document;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddUnassignedActivity", WrapperNamespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API", IsWrapped = true)]
    public class AddUnassignedActivityRequest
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

        public AddUnassignedActivityRequest()
        {
        }

        public AddUnassignedActivityRequest(string userId, string password, string activityType, System.DateTime startDate, System.DateTime endDate, string subject, string body, string recipients, string doctype, bool important, bool complete, System.Nullable<System.DateTime> itemUtcStartDate)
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
        }
    }
}
