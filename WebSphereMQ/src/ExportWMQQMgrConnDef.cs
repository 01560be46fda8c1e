/*
 * Writes the given queue manager connection definitions to one or more XML files, one handle
 * element per connection. ProcessRecord picks the target paths, defaulting to WMQ_Handles.xml. It
 * asks before replacing an existing file unless forced, then hands each path to GenerateXMLFile,
 * which writes the whole document and reports I/O failures as non-terminating errors.
 */
using System;
using System.IO;
using System.Management.Automation;

namespace WebSphereMQ {
    [CmdletAttribute(VerbsData.Export, "WMQQmgrConnDef", SupportsShouldProcess = true)]
    public class ExportWMQQmgrConnDef : PSCmdlet {
        private MQQmgrConnDef[] connSets = new MQQmgrConnDef[0];
        /// <summary>
        /// An empty array means no path was bound, and ProcessRecord then substitutes the default
        /// file name.
        /// </summary>
        private String[] filePath = new String[0];
        private SwitchParameter force = new SwitchParameter(false);

        [ParameterAttribute(Position = 0, Mandatory = true, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
        [ValidateNotNullOrEmptyAttribute]
        [AliasAttribute("MQQmgrConns", "Conns", "WMQQmgrConns", "MQQmgrConnDefs", "WMQQmgrConnDefs")]
        public MQQmgrConnDef[] Connections {
            get { return this.connSets;  }
            set { this.connSets = value; }
        }

        /// <summary>
        /// Because Path accepts pipeline input, ProcessRecord runs once per piped record, with this
        /// array rebound each time.
        /// </summary>
        [ParameterAttribute(Position = 1, Mandatory = false, ValueFromPipelineByPropertyName=true, ValueFromPipeline=true)]
        [ValidateNotNullOrEmptyAttribute]
        public String[] Path {
            get { return this.filePath;  }
            set { this.filePath = value; }
        }

        [ParameterAttribute]
        public SwitchParameter Force {
            get { return this.force;  }
            set { this.force = value; }
        }

        protected override void ProcessRecord() {
            if (filePath.Length == 0) {
                filePath    = new String[1];
                filePath[0] = "WMQ_Handles.xml";
            }
            foreach (String path in filePath) {
                if (File.Exists(path)) {
                    // An existing file is rewritten only when Forced accepts the Force switch or
                    // ShouldProcess is confirmed; otherwise nothing happens for that path.
                    if (this.Forced(this.Force) || (this.ShouldProcess("Overwrite existing file " + path, "Overwriting existing file " + path, "Confirm overwriting existing XML file"))) {
                        GenerateXMLFile(path);
                    }
                } else {
                    GenerateXMLFile(path);
                }
            }
        }

        private void GenerateXMLFile(String path) {
            // The StreamWriter creates or truncates the file and by default writes UTF-8, matching
            // the declaration written below.
            StreamWriter writer = new StreamWriter(path);
            try {
                writer.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                writer.WriteLine("<!DOCTYPE QueueManagerHandles SYSTEM \"WMQ_Handles.dtd\">");
                writer.WriteLine("<QueueManagerHandles>");
                foreach (MQQmgrConnDef conn in this.Connections) {
                    // Each connection becomes one element with fixed attribute values; connName is
                    // Hostname followed by the port in parentheses, so host mqhost and port 1414
                    // give mqhost(1414).
                    writer.WriteLine("<QueueManagerHandle commandLevel=\"0\" connnectionType=\"2\" name=\"" + conn.Name + 
                        "\" platform=\"0\" uuid=\"[not_defined]\" visible=\"1\" refreshInterval=\"300\" autoReconnect=\"0\" expiryInterval=\"300\" waitInterval=\"30\" connName=\"" 
                        + conn.Hostname + "(" + conn.Port + ")\" channel=\"" + conn.Channel + "\"/>");
                }
                writer.WriteLine("</QueueManagerHandles>");
            } catch (IOException ex1) {
                this.WriteError(new ErrorRecord(ex1, "Error writing to XML file", ErrorCategory.WriteError, null));
            } finally {
                if (writer != null) {
                    try {
                        writer.Flush();
                        writer.Close();
                    } catch (IOException ex) {
                        this.WriteError(new ErrorRecord(ex, "Error writing to XML file", ErrorCategory.WriteError, null));
                    }
                }
            }
        }
    }
} 
