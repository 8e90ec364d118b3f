/*
 * Declares the WCF contract for the service. RunnerLog, SessionLog, GetRunners and GetSessions are
 * exposed as HTTP GET calls. Their query-string values are bound to parameters by name through
 * each UriTemplate, and their results are returned as JSON. GetData is a plain operation with no
 * web template. CompositeType is a data contract with four serialized members; it starts with
 * BoolValue true and StringValue "Hello ".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace WcfServiceLibrary1
{
    [ServiceContract]
    public interface IService1
    {
        /// <summary>
        /// Each {Name} placeholder in the UriTemplate must match a parameter name, because WCF
        /// converts that query-string text to the parameter's type (long, decimal or string) before
        /// the method runs.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
            BodyStyle = WebMessageBodyStyle.WrappedRequest,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json,
            UriTemplate = "RunnerLogging?SessionID={SessionID}&LngCurrent={LngCurrent}&LatCurrent={LatCurrent}&RunID={RunID}&Name={Name}&Status={Status}"
        )]
        string RunnerLog(long SessionID, decimal LngCurrent, decimal LatCurrent, long RunID, string Name, string Status);

        /// <summary>
        /// Uses the same binding scheme as RunnerLog, but sends ScoreCurrent and TrailID in place
        /// of RunID and Status.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
            BodyStyle = WebMessageBodyStyle.WrappedRequest,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json,
            UriTemplate = "SessionLogging?SessionID={SessionID}&LngCurrent={LngCurrent}&LatCurrent={LatCurrent}&ScoreCurrent={ScoreCurrent}&TrailID={TrailID}&Name={Name}"
        )]
        string SessionLog(long SessionID, decimal LngCurrent, decimal LatCurrent, int ScoreCurrent, long TrailID, string Name);

        /// <summary>
        /// This operation has no WebInvoke attribute, so it has no query-string template of its
        /// own.
        /// </summary>
        [OperationContract]
        string GetData(int value);

        /// <summary>
        /// Returns every Runner row with the given RunID as a JSON array. Runner has no
        /// DataContract attribute, so its public properties are what get serialized.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
            BodyStyle = WebMessageBodyStyle.WrappedRequest,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json,
            UriTemplate = "GetRunners?RunID={RunID}"
        )]
        List<Runner> GetRunners(long RunID);

        [OperationContract]
        [WebInvoke(Method = "GET",
            BodyStyle = WebMessageBodyStyle.WrappedRequest,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json,
            UriTemplate = "GetSessions?TrailID={TrailID}"
        )]
        List<Session> GetSessions(long TrailID);
    }


    [DataContract]
    public class CompositeType
    {
        /// <summary>
        /// These initializers run only when the type is built with new. DataContractSerializer does
        /// not run them on deserialization, so a message that omits BoolValue yields false, not
        /// true.
        /// </summary>
        bool boolValue = true;
        string stringValue = "Hello ";
        long bigIntValue;
        decimal decimialValue;

        [DataMember]
        public bool BoolValue
        {
            get { return boolValue; }
            set { boolValue = value; }
        }

        [DataMember]
        public string StringValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }

        [DataMember]
        public long BigIntValue
        {
            get
            {
                return bigIntValue;
            }
            set
            {
                bigIntValue = value;
            }
        }

        [DataMember]
        public decimal DecimialValue
        {
            get
            {
                return decimialValue;
            }
            set
            {
                decimialValue = value;
            }
        }
    }
}
