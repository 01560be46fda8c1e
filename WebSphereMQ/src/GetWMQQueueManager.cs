using System;
using System.Collections.Generic;
using System.Collections;
using System.Management.Automation;
using Microsoft.Win32;
using IBM.WMQ;


namespace WebSphereMQ
{
    [Cmdlet(VerbsCommon.Get, "WMQQueueManager")]
    public class GetWMQQueueManager : Cmdlet
    {
        /// <summary>
        /// Defaults to a single "*" pattern, so with no Name supplied every local queue manager
        /// found matches, and so does every supplied connection definition.
        /// </summary>
        private string[] qmgrNames = new string[]{"*"};
        [Alias("QueueManagerName", "QmgrName")]
        [ValidateNotNullOrEmpty]
        [Parameter(Position = 0, Mandatory = false, ValueFromPipeline = true, ValueFromPipelineByPropertyName=true)]
        public string[] Name
        {
            get
            {
                return this.qmgrNames;
            }
            set
            {
                this.qmgrNames = value;
            }
        }

        /// <summary>
        /// Defaults to an empty array, so the remote loop in ProcessRecord does nothing unless
        /// Connections is supplied.
        /// </summary>
        private MQQmgrConnDef[] connSets = new MQQmgrConnDef[0];
        [Alias("MQQmgrConns", "Conns", "WMQQmgrConns", "MQQmgrConnDefs", "WMQQmgrConnDefs")]
        [ValidateNotNullOrEmpty]
        [Parameter(Position = 1, Mandatory = false, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public MQQmgrConnDef[] Connections
        {
            get
            {
                return this.connSets;
            }
            set
            {
                this.connSets = value;
            }
        }

        /// <summary>
        /// Names of the local queue managers already written by this command.
        /// </summary>
        private List<string> localWritten = new List<string>();

        /// <summary>
        /// This runs once per pipeline record, so local queue managers are looked up and matched
        /// again for every input record; each is written only once.
        /// </summary>
        protected override void ProcessRecord()
        {
            // Just trying to pass one or more strings will use the qmgr names option instead
            List<MQQueueManager> qmgrByNameMatches = GetMatchingQmgrsByName(this,this.qmgrNames);
            foreach (MQQueueManager qmgr in qmgrByNameMatches)
            {
                 if (this.localWritten.Contains(qmgr.Name)) continue;
                 this.localWritten.Add(qmgr.Name);
                 this.WriteObject(qmgr);   
            }
            
            // Go through the array of MQQmgrConnDef objects, passed in
            // This will find all remote queue managers that match the wildcard test
            foreach(MQQmgrConnDef objConnDef in this.Connections)
            {
                // A null result means either that no pattern matched the definition's name or that
                // no connection could be made (the pool has written that error); both are skipped
                // here.
                MQQueueManager qmgrByConnMatch = GetMatchingQmgrsByConnDef(this, objConnDef, this.qmgrNames );
                if (qmgrByConnMatch != null) {
                    this.WriteObject(qmgrByConnMatch);
                }
            }
        }


        public static List<string> GetLocalQmgrNames(Cmdlet parent)
        {
            List<String> qmgrNames = new List<String>();

            string regNameForServerMode = "SOFTWARE\\IBM\\MQSeries\\CurrentVersion\\Configuration\\QueueManager";
            string regNameForClientMode = "SOFTWARE\\IBM\\WebSphere MQ";

            // Every exception below is caught and only written as debug output. Names already
            // added, for example from earlier registry subkeys, are still returned.
            try
            {
                // If this is a server queue manager, there will be a registry key
                // for the list of queue managers.
                // We can enumerate the Queue Manager subkeys and read the 'name' value
                // from each to get a list of local queue managers
                using RegistryKey qmgrKey = Registry.LocalMachine.OpenSubKey(regNameForServerMode, false);
                if (qmgrKey != null)
                {
                    parent.WriteDebug("Opened WMQ queue managers registry key");

                    string[] keyNames = qmgrKey.GetSubKeyNames();
                    parent.WriteDebug("Found " + keyNames.Length + " local queue manager keys");

                    foreach (string subKey in keyNames)
                    {
                        using RegistryKey s = qmgrKey.OpenSubKey(subKey);
                        // A subkey without a "Name" value throws here, which ends the enumeration
                        // through the catch below and keeps only the names read so far.
                        qmgrNames.Add(s.GetValue("Name").ToString());
                    }
                    parent.WriteDebug("Got names of local queue managers");
                }
                else
                {
                // This path is taken only when the server-mode key is absent. If the client-mode
                // key or its "WorkPath" value is missing too, the exception is caught below and
                // the list stays empty.
                parent.WriteDebug("Finding qmgrs in the mqs file");
                    // See if we can find the work path - that will locate our mqs.ini file
                    using RegistryKey wmqWorkPathKey = Registry.LocalMachine.OpenSubKey(regNameForClientMode, false);
                    string wmqWorkPath = wmqWorkPathKey.GetValue("WorkPath").ToString();

                    // Read qmgrs from file
                    qmgrNames = GetLocalQmgrNamesFromIniFile(wmqWorkPath + @"\mqs.ini");
                    parent.WriteDebug("Fount qmgr:" + qmgrNames.Count);

                }
            }
            catch (Exception ex)
            {
                parent.WriteDebug("No local queue managers. If WMQ client only on this machine, this is not an error.");
                parent.WriteDebug(ex.Message);
                // Might have no queue managers, and no registry entry - in some cases, installing the client without creating any queue managers yet.
                // Don't throw the exception so we can be sure to get remote queue managers
            }

            return qmgrNames;
        }

        public static List<string> GetLocalQmgrNamesFromIniFile(string filePath)
        {

                List<String> qmgrNames = new List<String>();

                using (System.IO.StreamReader sr = new System.IO.StreamReader(filePath))
                {
                    while (!sr.EndOfStream)
                    {
                        string line = sr.ReadLine();
                        // Matches a stanza header, ignoring trailing whitespace. For example, the
                        // lines "QueueManager:" followed by "   Name=QM1" add "QM1".
                        if (line.TrimEnd().Equals("QueueManager:"))
                        {
                            // Assumes the name attribute is the first line after the header. A
                            // header on the last line makes ReadLine return null, and that throws.
                            string nameline = sr.ReadLine().Trim();
                            string[] props = nameline.Split('=');
                            // Takes the text after the first '='. A line with no '=' throws, and
                            // the exception goes to the caller.
                            qmgrNames.Add(props[1]);
                        }
                    }
                }

                return qmgrNames;
        }

        // Pass in a list of queue manager names
        // Find local qmgrs that match
        public static List<MQQueueManager> GetMatchingQmgrsByName(Cmdlet parent, string[] queueManagerNames)
        {
            List<MQQueueManager> listOfMatchingQueueManagers = new List<MQQueueManager>();

            // Call a function that somehow gets us the list of server qmgrs to try to find a match for
            List<string> localQmgrs = GetLocalQmgrNames(parent);

            parent.WriteDebug(queueManagerNames.Length + " queue manager names to look for");

            foreach (string name in queueManagerNames)
            {            
                parent.WriteDebug("Looking for qmgr: " + name);

                // For each name (pattern), compare it against the various server qmgr names
                WildcardOptions options = new WildcardOptions();
                // Compiled replaces the default options and does not include IgnoreCase, so
                // matching is case-sensitive.
                options = WildcardOptions.Compiled;
                // The pattern is trimmed here. The connection-definition path uses the pattern
                // untrimmed.
                WildcardPattern matcher = new WildcardPattern(name.Trim(), options);   
            
                // A queue manager that matches several patterns is connected and added once per
                // matching pattern, so the result can hold duplicates.
                foreach (string qmgr in localQmgrs)
                {
                    // Check for matches
                    parent.WriteDebug(" - comparing (wildcard version of) '" + name.Trim() + "' with known local qmgr '" + qmgr + "'");
                    if (!matcher.IsMatch(qmgr))
                    {
                        parent.WriteDebug("WILDCARD DOES NOT MATCH");
                    }
                    else
                    {
                        parent.WriteDebug("wildcard match - trying to make a connection to " + qmgr);
                        MQQueueManager foundQmgr;
                        // A null return means the pool could not connect; the pool has written
                        // the error.
                        IBM.WMQ.MQQueueManager conn = ConnectionPool.GetConnectionPool().GetConnectionFromPool(parent, qmgr);                        
                        parent.WriteDebug("return from connection pool");
                        if (conn != null)
                        {
                            try
                            {
                                foundQmgr = new MQQueueManager(conn);
                                parent.WriteDebug("Successfully connected to " + qmgr);
                                listOfMatchingQueueManagers.Add(foundQmgr);
                            }
                            catch (Exception e)
                            {
                                parent.WriteDebug("Encountered error when creating connection to " + qmgr);
                                parent.WriteDebug(e.GetType().ToString());
                                parent.WriteDebug(e.Message);
                                parent.WriteDebug(e.StackTrace);
                                // The failure is reported as a non-terminating error, and matching
                                // continues with the remaining queue managers and patterns.
                                parent.WriteError(new ErrorRecord(e,
                                    e.Message + "  " + e.StackTrace,
                                    ErrorCategory.InvalidData, null));
                            }
                        }
                        else
                            parent.WriteDebug("Failed to connect to " + qmgr);
                    }
                }
            }
            // This count includes duplicates from overlapping patterns.
            parent.WriteDebug("Found " + listOfMatchingQueueManagers.Count + " matching local queue managers");
            return listOfMatchingQueueManagers;
        }

        // This cmdlet is specifically used when using the MQQmgrConnDef parameter set
        // ConnDef specifically is a connection definition.  It contains both the qmgr
        // name and other information, such as channel name, host name and port
        // This returns a single object
        // Return null if no matches
        public static MQQueueManager GetMatchingQmgrsByConnDef(Cmdlet parent, MQQmgrConnDef ConnDef, string[] queueManagerNames)
        {

            parent.WriteDebug("Looking for matching remote queue managers using connection definition to " + ConnDef.Name);
            // The MQQmgrConnDef has exactly one name, not an array of possible names
            // Compare the pattern(s) with the connection def name first, and only proceed
            // with trying to make a connection if they are a match
            bool match = false;
            // The loop does not stop at the first match. Any single matching pattern is enough to
            // go on and connect.
            foreach (string qmgrName in queueManagerNames)
            {
                parent.WriteDebug("Comparing with " + qmgrName);
                // Make the test we're comparing each pattern with
                WildcardOptions options = new WildcardOptions();
                options = WildcardOptions.Compiled;
                WildcardPattern matcher = new WildcardPattern(qmgrName, options);

                // Test if the wildcard matches
                if (matcher.IsMatch(ConnDef.Name))
                {
                    match = true;
                }
            }

            // If the conndef name didn't match any of the wildcard patterns, go no further 
            if (!match)
            {
                parent.WriteDebug("No match");
                return null;
            }

            parent.WriteDebug("wildcard match - trying to make a connection to " + ConnDef.Name);
            // This uses the overload that takes the whole definition, so channel, host and port
            // come from ConnDef instead of a local lookup.
            IBM.WMQ.MQQueueManager conn = ConnectionPool.GetConnectionPool().GetConnectionFromPool(parent, ConnDef);

            if (conn != null)
            {
                parent.WriteDebug("Got a connection");
                try
                {
                    // Wrapping the connection in the remote type keeps the definition with the
                    // returned object.
                    MQQueueManager foundQmgr = new MQQueueManagerRemote(conn, ConnDef);
                    return foundQmgr;
                }
                catch (Exception e)
                {
                    parent.WriteDebug(e.GetType().ToString());
                    parent.WriteDebug(e.Message);
                    parent.WriteDebug(e.StackTrace);
                    // The error is non-terminating, so ProcessRecord goes on to the next
                    // connection definition.
                    parent.WriteError(new ErrorRecord(e,
                        e.Message + "  " + e.StackTrace,
                        ErrorCategory.InvalidData, null));
                }

            }
            else
                parent.WriteDebug("Failed to get a connection");
             return null;

        }
    }

}
