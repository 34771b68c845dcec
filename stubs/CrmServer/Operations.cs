// Stands in for the CRM's SOAP operations that the add-in calls (see src/Common/ApiClient.cs).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Xml;
using System.Xml.Linq;

namespace CrmServer
{
    public class Operations
    {
        // Thrown for a SOAP fault; the message is the faultstring.
        public class Fault : Exception
        {
            public Fault(string message) : base(message)
            {
            }
        }

        // The result of an operation that returns nothing.
        public class Void
        {
        }

        private readonly Database db;
        private readonly bool saml;
        private readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        private readonly Dictionary<string, string> sessions = new Dictionary<string, string>();

        public Operations(Database db, bool saml)
        {
            this.db = db;
            this.saml = saml;
        }

        public object Invoke(string operation, Dictionary<string, XmlElement> parameters, string sessionId)
        {
            var p = parameters.ToDictionary(e => e.Key, e => Value(e.Value), StringComparer.OrdinalIgnoreCase);
            switch (operation)
            {
                case "IsSamlSite":
                    return saml;
                case "VerifySession":
                    return sessionId != null && sessions.ContainsKey(sessionId) && sessions[sessionId].Equals(Text(p, "strUID"), StringComparison.OrdinalIgnoreCase);
                case "GetApplicationLoginToken":
                    return GetApplicationLoginToken(Text(p, "strUID"));
                case "VerifyApplicationLoginToken":
                    return VerifyApplicationLoginToken(Text(p, "strUID"), Text(p, "token"));
            }

            var user = Authenticate(p, sessionId);
            switch (operation)
            {
                case "GetRecords":
                    return Records(Text(p, "Query"));
                case "GetDataSet":
                    return Records(parameters["Queries"].ChildNodes.OfType<XmlElement>().Select(e => e.InnerText).ToArray());
                case "AddContactWithWorkflow":
                case "AddActivityWithWorkflow":
                case "AddDocumentWithWorkflow":
                    return db.Store(Text(p, "xmlData"));
                case "UpdateActivity":
                case "UpdateClientIssue":
                case "UpdateContact":
                    db.Store(Text(p, "xmlData"));
                    return true;
                case "LinkDocumentToActivity":
                    foreach (var row in XElement.Parse(Text(p, "xmlData")).Descendants("row"))
                    {
                        db.Execute("INSERT INTO pticklerdocs (icomkey, idockey) VALUES (@p0, @p1)", (string)row.Element("icomkey"), (string)row.Element("idockey"));
                    }
                    return true;
                case "AddAddress":
                    if (Text(p, "Lmailadd") == "true")
                    {
                        db.Execute("UPDATE paddress SET lmailadd = 0 WHERE ibusconkey = @p0", Text(p, "Ibusconkey"));
                    }
                    return db.Insert("paddress", p);
                case "GetAddress":
                    return Records("SELECT * FROM paddress WHERE iaddkey = " + Number(p, "Iaddkey"));
                case "AddAttachment":
                    return db.Insert("pdocemb", p);
                case "GetAttachment":
                    return Records("SELECT * FROM pdocemb WHERE idocembkey = " + Number(p, "Idocembkey"));
                case "AddUnassignedEmail":
                case "AddUnassignedEmailV2":
                    p["Crep"] = user;
                    return db.Insert("UnassignedEmails", p);
                case "UpdateUnassignedEmailcEmailId":
                    db.Execute("UPDATE UnassignedEmails SET cEmailId = @p0 WHERE iuaekey = @p1", Text(p, "cEmailId"), Number(p, "unassignedKey"));
                    return new Void();
                case "AddUnassignedEmailAttachment":
                    db.Insert("UnassignedEmailAttachments", p);
                    return new Void();
                case "AddUnassignedActivity":
                case "AddUnassignedActivityV2":
                    p["Crep"] = user;
                    return db.Insert("UnassignedActivities", p);
                case "AddUnassignedActivityAttachment":
                    db.Insert("UnassignedActivityAttachments", p);
                    return new Void();
                case "AddUnassignedContacts":
                    foreach (var contact in parameters["unassignedContacts"].ChildNodes.OfType<XmlElement>())
                    {
                        db.Insert("UnassignedContacts", contact.ChildNodes.OfType<XmlElement>().ToDictionary(e => e.LocalName, e => Value(e)));
                    }
                    return new Void();
                case "AllowAddUnassignedContacts":
                    return Convert.ToInt32(db.Scalar("SELECT IFNULL(MAX(lAllowUnassignedContacts), 0) FROM p_config")) == 1;
                case "AddEmailTemplateActivity":
                    AddEmailTemplateActivity(user, Text(p, "jobGuid"));
                    return new Void();
                case "AddEmailTemplateMailTracking":
                    var mailingType = db.Scalar("SELECT MailingType FROM OutlookAddInJobs WHERE JobGuid = @p0", Text(p, "jobGuid"));
                    foreach (var iconkey in (Text(p, "iconkeys") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        db.Execute("INSERT INTO MailTracking (JobGuid, iconkey, MailingType, Crep, dsent) VALUES (@p0, @p1, @p2, @p3, @p4)",
                            Text(p, "jobGuid"), iconkey.Trim(), mailingType, user, Database.Now());
                    }
                    return new Void();
                default:
                    throw new Fault("The operation " + operation + " is not available.");
            }
        }

        // The user/password check of every operation that takes them: the fault texts are the ones the add-in looks for.
        private string Authenticate(Dictionary<string, object> p, string sessionId)
        {
            var user = Text(p, "strUID") ?? Text(p, "userId") ?? "";
            var password = Text(p, "strPWD") ?? Text(p, "password") ?? "";
            var rep = db.Query("SELECT Crep, cPassword, lBlocked, lExpired FROM prep WHERE Crep = @p0", user.Trim());
            if (rep.Rows.Count == 0)
            {
                throw new Fault("User name invalid");
            }
            var row = rep.Rows[0];
            if (true.Equals(row["lBlocked"]))
            {
                throw new Fault("USER BLOCKED");
            }
            bool signedIn = saml && sessionId != null && sessions.ContainsKey(sessionId) && sessions[sessionId].Equals(user.Trim(), StringComparison.OrdinalIgnoreCase);
            if (!signedIn)
            {
                if (saml && password == "")
                {
                    throw new Fault("Session expired. Please sign in again.");
                }
                if (password != row["cPassword"].ToString())
                {
                    throw new Fault("Password invalid");
                }
                if (true.Equals(row["lExpired"]))
                {
                    throw new Fault("Password expired");
                }
            }
            return row["Crep"].ToString();
        }

        private string GetApplicationLoginToken(string user)
        {
            if (!saml || user == null || db.Query("SELECT Crep FROM prep WHERE Crep = @p0 AND lBlocked = 0", user.Trim()).Rows.Count == 0)
            {
                throw new Fault("Invalid request");
            }
            var token = Guid.NewGuid().ToString("N");
            tokens[token] = user.Trim();
            return token;
        }

        // A token issued for the user is answered with a session id, as after the user signed in at the identity provider.
        private string VerifyApplicationLoginToken(string user, string token)
        {
            if (token == null || !tokens.ContainsKey(token) || !tokens[token].Equals((user ?? "").Trim(), StringComparison.OrdinalIgnoreCase))
            {
                return "";
            }
            tokens.Remove(token);
            var sessionId = Guid.NewGuid().ToString("N");
            sessions[sessionId] = user.Trim();
            return sessionId + ";.AspNet.Cookies=" + Guid.NewGuid().ToString("N");
        }

        // The query results as a DataSet whose tables are named Table, Table1, ... as SQL Server names them.
        private DataSet Records(params string[] queries)
        {
            var dataSet = new DataSet("NewDataSet");
            foreach (var query in queries)
            {
                DataTable table;
                try
                {
                    table = db.Query(SqlRewrite.ToSqlite(query));
                }
                catch (Exception ex)
                {
                    throw new Fault("SQL error: " + ex.Message);
                }
                table.TableName = dataSet.Tables.Count == 0 ? "Table" : "Table" + dataSet.Tables.Count;
                dataSet.Tables.Add(table);
            }
            return dataSet;
        }

        // One activity (and its contact link) for each contact of the job, as the CRM files a sent template e-mail.
        private void AddEmailTemplateActivity(string user, string jobGuid)
        {
            var job = db.Query("SELECT Subject, Body, ContactXml FROM OutlookAddInJobs WHERE JobGuid = @p0", jobGuid);
            if (job.Rows.Count == 0)
            {
                throw new Fault("Job not found");
            }
            var emailWord = (string)db.Scalar("SELECT cdesc FROM p_act WHERE cdesc LIKE 'e%mail'") ?? "E-mail";
            var now = DateTime.Now;
            foreach (var contact in XElement.Parse(job.Rows[0]["ContactXml"].ToString()).Elements())
            {
                var subject = job.Rows[0]["Subject"].ToString();
                foreach (var field in contact.Elements())
                {
                    subject = subject.Replace("{" + field.Name.LocalName + "}", field.Value);
                }
                var iconkey = (string)contact.Element("pcontact.iconkey");
                var name = ((string)contact.Element("pcontact.cfirst") + " " + (string)contact.Element("pcontact.clast")).Trim();
                var values = new Dictionary<string, object>
                {
                    { "ibuskey", Convert.ToString(db.Scalar("SELECT ibuskey FROM pcontact WHERE iconkey = @p0", iconkey), CultureInfo.InvariantCulture) },
                    { "iconkey", iconkey },
                    { "crep", user },
                    { "cactivity", emailWord },
                    { "lclosed", "1" },
                    { "dcomment", now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) },
                    { "ctime", now.ToString("h:mm", CultureInfo.InvariantCulture) },
                    { "campm", now.ToString("tt", CultureInfo.InvariantCulture) },
                    { "ccontact", name },
                    { "cnoteudf3", WebUtility.HtmlDecode(subject) },
                    { "mcomment", job.Rows[0]["Body"].ToString() },
                    { "denterdate", Database.Now() },
                    { "dcreated", Database.Now() },
                    { "dclosed", Database.Now() }
                };
                var icomkey = db.Insert("ptickler", values);
                db.Insert("pticklercontacts", new Dictionary<string, object>
                {
                    { "icomkey", icomkey.ToString(CultureInfo.InvariantCulture) }, { "iconkey", iconkey }, { "ccontact", name }, { "lprimary", "1" }
                });
            }
        }

        // A parameter's text, or null for xsi:nil.
        private static object Value(XmlElement element)
        {
            return element.GetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance") == "true" ? null : element.InnerText;
        }

        private static string Text(Dictionary<string, object> p, string name)
        {
            object value;
            return p.TryGetValue(name, out value) ? (string)value : null;
        }

        private static int Number(Dictionary<string, object> p, string name)
        {
            return int.Parse(Text(p, name), CultureInfo.InvariantCulture);
        }
    }
}
