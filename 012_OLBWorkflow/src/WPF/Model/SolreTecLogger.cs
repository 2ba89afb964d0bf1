/*
 * Sends workflow log entries as records to a remote XML-over-HTTP database service. The instance
 * LogWorkflowAction puts the entry's fields into the shared fields str and tableId, then starts a
 * BackgroundWorker whose DoWork posts an API_AddRecord request; RunWorkerCompleted unhooks the
 * handlers and clears those fields. Every request goes through sendCommand, which wraps the data
 * in a qdbapi envelope built by Params2Xml with the current Ticket and AppToken. On errcode 22 or
 * 4, sendCommand calls Authenticate, which itself goes through sendCommand, and then retries with
 * the new ticket. Failures are logged through TraceMessage and become empty or zero results
 * instead of exceptions.
 */
using System;
using ManagedCommon.Utils.Tracing;
using System.Net;
using System.Collections.Specialized;
using System.Xml;
using System.Xml.Linq;
using OLB_Workflow.WPF.View;
using System.IO;
using System.ComponentModel;
using System.Configuration;

namespace OLB_Workflow.WPF.Model
{
    public class SolreTecLogger
    {
        /// <summary>
        /// Used only to fetch the company file GUID for FileId.
        /// </summary>
        private ProxyQBOLB m_ProxyQBOLB = new ProxyQBOLB();
        /// <summary>
        /// Model singleton that supplies the account name written into each entry.
        /// </summary>
        private OlbWorkflowModel _olbWorkflowModel = OlbWorkflowModel.GetInstance();
        private string apptoken = String.Empty;
        private string dbid = String.Empty;
        private string _oLBWorkflowTableId = String.Empty;
        /// <summary>
        /// Requests go to {qbUrl}/db/{target}, where target is "main" for authentication and a
        /// table id for records.
        /// </summary>
        private static string qbUrl = "https://logrealm.example";
        /// <summary>
        /// Session ticket copied into every request envelope; Authenticate replaces it when the
        /// server reports errcode 22 or 4.
        /// </summary>
        private string ticket = String.Empty;
        /// <summary>
        /// Together with tableId, this holds the one entry handed from LogWorkflowAction to DoWork,
        /// and RunWorkerCompleted resets it to null; a call made before DoWork has read it replaces
        /// the pending entry.
        /// </summary>
        private StringDictionary str;
        private string tableId = String.Empty;
        private BackgroundWorker bgWorker;
        private string _fileId = null;

        public SolreTecLogger()
        {
        }

        public string AppToken
        {
            get { return apptoken; }
            set { apptoken = value; }
        }

        public String DBId
        {
            get { return dbid; }
            set { dbid = value; }
        }

        public String Ticket
        {
            get { return ticket; }
            set { ticket = value; }
        }

        public string OLBWorkflowTableId
        {
            get { return _oLBWorkflowTableId; }
            set { _oLBWorkflowTableId = value; }
        }

        public string FileId
        {
            // Fetched once and cached; if the proxy returns null, the next read asks it again.
            get
            {
                if (_fileId == null)
                {
                    _fileId = m_ProxyQBOLB.GetCompanyFileGuid();
                }
                return _fileId;
            }

            set { _fileId = value; }
        }

        public static void LogWorkflowAction(LoggerAction actionCode, string description, int info1, int info2, int info3)
        {
        }

        public static void LogWorkflowAction(LoggerAction actionCode, string description)
        {
            LogWorkflowAction(actionCode, description, 0, 0, 0);
        }

        /// <summary>
        /// Returns at once and the record is added on a worker thread. A null description throws on
        /// ToString, which is logged, and nothing is sent. StringDictionary stores keys in lower
        /// case, so the fields go out named "companyfileid", "accountname", "actionid" and so on.
        /// </summary>
        public void LogWorkflowAction(string actionCode, string description, string info1, string info2, string info3)
        {
            try
            {
                str = new StringDictionary();
                str.Add("CompanyFileId", FileId);
                str.Add("AccountName", _olbWorkflowModel.GetAccountName());
                str.Add("ActionId", actionCode.ToString());
                str.Add("Description", description.ToString());
                str.Add("Column1", info1);
                str.Add("Column2", info2);
                str.Add("Column3", info3);
                tableId = OLBWorkflowTableId;
                bgWorker = new BackgroundWorker();
                bgWorker.WorkerReportsProgress = true;
                bgWorker.WorkerSupportsCancellation = true;
                if (!bgWorker.IsBusy)
                {
                    ExecuteAsync(DoWork, RunWorkerCompleted, bgWorker);
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Error(ex.Message);
            }
        }

        /// <summary>
        /// Posts xmlRequest to {qbUrl}/db/{target} with the action name in the SOLRETEC-ACTION
        /// header. Returns the whole response XML when errcode is 0, otherwise an empty string. At
        /// most three passes are made, and a pass is repeated only after errcode 22 or 4 followed
        /// by a successful Authenticate.
        /// </summary>
        private string sendCommand(string cmdName, string xmlRequest, string target)
        {
            string url = String.Format("{0}/db/{1}", qbUrl, target);
            string result = String.Empty;
            // Counts completed passes; the loop stops after the third pass even if the server
            // keeps rejecting the ticket.
            int n = 0;
            try
            {
                do
                {
                    HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(url);

                    req.Method = "POST";
                    req.ContentType = "application/xml";
                    req.Headers.Add("SOLRETEC-ACTION", cmdName);

                    // Encoding.ASCII turns any non-ASCII character in the request, such as an
                    // accented account name, into '?'.
                    byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(xmlRequest);

                    Stream requestStream = req.GetRequestStream();
                    requestStream.Write(postBytes, 0, postBytes.Length);
                    requestStream.Close();

                    XDocument responseXml;
                    using (WebResponse response = req.GetResponse())
                    {
                        XmlTextReader responseReader = new XmlTextReader(response.GetResponseStream());
                        // With DTDs prohibited and no resolver, a response that carries a DTD
                        // makes Load throw; the outer catch logs it and an empty string is
                        // returned.
                        responseReader.DtdProcessing = DtdProcessing.Prohibit;
                        responseReader.XmlResolver = null;
                        responseXml = XDocument.Load(responseReader);
                    }
                    // A response without qdbapi/errcode throws a NullReferenceException here,
                    // which ends the loop through the catch with an empty result.
                    int errcode = int.Parse(responseXml.Element("qdbapi").Element("errcode").Value);
                    if (errcode == 0)
                    {
                        result = responseXml.ToString(SaveOptions.DisableFormatting);
                        break;
                    }

                    // Trace: pass one returns errcode 22, Authenticate succeeds, n becomes 1 and
                    // the request is sent again with the new ticket; if that pass returns 0, its
                    // XML is the result. If the server answers 22 on all three passes, the result
                    // stays empty.
                    if ((errcode == 22) || (errcode == 4))
                    {
                        // reauthenticate to change the ticket, with the account of the settings
                        if (Authenticate(ConfigurationManager.AppSettings["SolreTecLoggerUserName"], ConfigurationManager.AppSettings["SolreTecLoggerPassword"]))
                        {
                            // re-format the request with the new ticket
                            responseXml = XDocument.Load(new StringReader(xmlRequest));
                            // Authenticate has already stored the new ticket, so this overwrites
                            // the old ticket element inside the request body before it is resent.
                            responseXml.Element("qdbapi").SetElementValue("ticket", Ticket);
                            xmlRequest = responseXml.ToString(SaveOptions.DisableFormatting);
                        }
                        else
                            break;
                    }
                    else
                        break;

                    n++;
                } while (n < 3);
            }
            catch (Exception ex)
            {
                TraceMessage.Error(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Gets a new ticket valid for the "hours" value of 8 and stores it in the backing field,
        /// so Ticket and every later envelope use it. Returns false on any failure and leaves the
        /// old ticket in place.
        /// </summary>
        private bool Authenticate(string userName, string password)
        {
            bool bResult = false;
            try
            {
                StringDictionary Params = new StringDictionary();
                Params.Add("username", userName);
                Params.Add("password", password);
                Params.Add("hours", "8");
                // Params2Xml with false puts username, password and hours as plain child elements
                // next to ticket and apptoken.
                string result = sendCommand("API_Authenticate", Params2Xml(Params,false), "main");
                if (!string.IsNullOrEmpty(result))
                {
                    XDocument responseDoc = XDocument.Load(new StringReader(result));

                    if (responseDoc.Element("qdbapi").Element("errcode").Value == "0")
                    {
                        ticket = responseDoc.Element("qdbapi").Element("ticket").Value;
                        bResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Error(ex.Message);
            }

            return bResult;
        }

        /// <summary>
        /// Returns the server's rid for the new record, or 0 when the call fails or the rid cannot
        /// be parsed.
        /// </summary>
        private int addRecordToTable(string tableId, StringDictionary data)
        {
            int nRecordId = 0;
            try
            {
                string result = sendCommand("API_AddRecord", Params2Xml(data,true), tableId);
                if (!string.IsNullOrEmpty(result))
                {
                    XDocument responseDoc = XDocument.Load(new StringReader(result));

                    if (responseDoc.Element("qdbapi").Element("errcode").Value == "0")
                    {
                        Int32.TryParse(responseDoc.Element("qdbapi").Element("rid").Value, out nRecordId);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Error(ex.Message);
            }

            return nRecordId;
        }

        /// <summary>
        /// Example: {"username": "u"} with bFieldNames false gives
        /// &lt;qdbapi&gt;&lt;ticket&gt;…&lt;/ticket&gt;&lt;apptoken&gt;…&lt;/apptoken&gt;&lt;username&gt;u&lt;/username&gt;&lt;/qdbapi&gt;.
        /// With true, each entry becomes &lt;field name="key"&gt;value&lt;/field&gt;. Entries
        /// follow StringDictionary's hash order, not the order in which they were added.
        /// </summary>
        private string Params2Xml(StringDictionary data, bool bFieldNames)
        {
            XDocument XmlDoc = new XDocument();
            XElement mainElement = new XElement("qdbapi");
            mainElement.SetElementValue("ticket", Ticket);
            mainElement.SetElementValue("apptoken", AppToken);
            if (data != null && data.Count > 0)
            {
                foreach (string key in data.Keys)
                {
                    if (bFieldNames)
                    {
                        mainElement.Add(
                            new XElement("field",
                                         new XAttribute("name", key),
                                         data[key]
                               )
                           );
                    }
                    else
                    {
                        mainElement.SetElementValue(key, data[key]);
                    }

                }
            }
            XmlDoc.Add(mainElement);
            return XmlDoc.ToString(SaveOptions.DisableFormatting);
        }

        protected virtual void ExecuteAsync(DoWorkEventHandler workerFunc, RunWorkerCompletedEventHandler runWorkerCompletedFunc, BackgroundWorker bgWorker)
        {
            // Removing the handlers first means a reused worker never runs DoWork twice; removing
            // a handler that isn't attached does nothing.
            ReleaseAsync(workerFunc, runWorkerCompletedFunc, bgWorker);
            bgWorker.DoWork += workerFunc;
            bgWorker.RunWorkerCompleted += runWorkerCompletedFunc;
            // DoWork runs on a thread-pool thread; RunWorkerCompleted is raised on the
            // synchronization context that was current here, which is the UI thread when called
            // from it.
            bgWorker.RunWorkerAsync();
        }

        protected virtual void ReleaseAsync(DoWorkEventHandler workerFunc, RunWorkerCompletedEventHandler runWorkerCompletedFunc, BackgroundWorker bgWorker)
        {
            try
            {
                bgWorker.DoWork -= workerFunc;
                bgWorker.RunWorkerCompleted -= runWorkerCompletedFunc;
            }
            catch (Exception ex)
            {
                TraceMessage.Error(ex.Message);
            }
        }

        /// <summary>
        /// Reads tableId and str as left by LogWorkflowAction; e.Result becomes the rid (0 on
        /// failure) or the caught exception.
        /// </summary>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int recordId = addRecordToTable(tableId, str);
                e.Result = recordId;
            }
            catch (Exception ex)
            {
                e.Result = ex;
                TraceMessage.Error(ex.Message);
            }
        }

        private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Result is SystemException)
                {

                }
                else
                {
                    string result = e.Result.ToString();
                    if (!string.IsNullOrEmpty(result))
                    {
                        Convert.ToInt32(result);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Error(ex.Message);
            }
            finally
            {
                // Runs whatever the outcome, so the handlers are detached and the pending entry is
                // cleared before the next log call.
                ReleaseAsync(DoWork, RunWorkerCompleted, bgWorker);
                tableId = string.Empty;
                str = null;
            }
        }
    }
}
