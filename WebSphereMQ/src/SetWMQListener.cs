/*
 * Implements a PowerShell cmdlet that changes attributes of existing WebSphere MQ listeners on
 * their queue managers through PCF Change Listener commands, then copies each accepted change onto
 * the listener object passed in. For each listener, ProcessRecord walks the attribute parameters
 * in a fixed order and hands each one to ModifyListenerField. That method checks that a value was
 * given and that the listener's transport supports the attribute, asks for confirmation, and calls
 * SendPCFModifyCommand. SendPCFModifyCommand builds a one-attribute request with BuildPCFRequest
 * and sends it with SendPCFRequest over a fresh PCF agent connection. Each attribute is a separate
 * request, so a refusal of one does not stop later ones on the same listener.
 */
using System;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
	[Cmdlet(VerbsCommon.Set,"WMQListener",SupportsShouldProcess=true)]

	public class SetWMQListener : PSCmdlet
	{
		/// <summary>
		/// Bound from the pipeline or by position; ProcessRecord loops over whatever array is bound
		/// for the current pipeline input.
		/// </summary>
		private MQListener[] listenerObjects = new MQListener[0];
		private SwitchParameter passThru = new SwitchParameter(false);
		private SwitchParameter force = new SwitchParameter(false);
		
		/// <summary>
		/// Each attribute parameter starts as an empty array, so an unbound parameter reaches
		/// ModifyListenerField with Length 0 and is skipped as having no value. Only element 0 of a
		/// bound array is ever sent: -Port 1414,1415 changes the port to 1414 and ignores 1415.
		/// </summary>
		private int[] lstrpropAdapter = new int[0];
		private int[] lstrpropBacklog = new int[0];
		private int[] lstrpropCommands = new int[0];
		private string[] lstrpropIPAddress = new string[0];
		private string[] lstrpropDescription = new string[0];
		private string[] lstrpropLocalName = new string[0];
		private int[] lstrpropNetbiosNames = new int[0];
		private int[] lstrpropPort = new int[0];
		private int[] lstrpropSessions = new int[0];
		private int[] lstrpropSocket = new int[0];
		private MQC.StartModeTypes[] lstrpropStartMode = new MQC.StartModeTypes[0];
		private string[] lstrpropTPName = new string[0];
			
		/// <summary>
		/// Transport codes accepted by the three-argument ModifyListenerField overloads, so
		/// Description and StartMode are sent for a listener of any of these four transports. As a
		/// public, non-readonly static array, its contents decide that check for every call.
		/// </summary>
		public static int[] ALL_LSTR_TYPES = new int[]{MQC.MQXPT_TCP,MQC.MQXPT_LU62,MQC.MQXPT_NETBIOS,MQC.MQXPT_SPX};

		//PSCmdlet Properties
		[Parameter(Position=0,Mandatory=true,ValueFromPipelineByPropertyName=true,ValueFromPipeline=true)]
		[ValidateNotNullOrEmpty]
		public MQListener[] Listener 
		{
			get 
			{
				return listenerObjects;
			}
			set 
			{
				listenerObjects = value;
			}
		}
		
		[Parameter]
		public SwitchParameter PassThru
		{
			get
			{
				return passThru;
			}
			set
			{
				passThru = value;
			}
		}

		[Parameter]
		public SwitchParameter Force
		{
			get
			{
				return force;
			}
			set
			{
				force = value;
			}
		}

		//Listener Properties
		[Parameter(Mandatory=false,ValueFromPipelineByPropertyName=false,ValueFromPipeline=false)]
		[Alias("AdapterNumber")]
		public int[] Adapter
		{
			get
			{
				return lstrpropAdapter;
			}
			set
			{
				lstrpropAdapter = value;
			}
		}
		[Parameter(Mandatory=false,ValueFromPipelineByPropertyName=false,ValueFromPipeline=false)]
		public int[] Backlog
		{
			get
			{
				return lstrpropBacklog;
			}
			set
			{
				lstrpropBacklog = value;
			}
		}
		[Parameter(Mandatory=false,ValueFromPipelineByPropertyName=false,ValueFromPipeline=false)]
		public int[] Commands
		{
			get
			{
				return lstrpropCommands;
			}
			set
			{
				lstrpropCommands = value;
			}
		}
		[Alias("IPADDR")]
		[Parameter(Mandatory=false,ValueFromPipelineByPropertyName=false,ValueFromPipeline=false)]
		public string[] IPAddress
		{
			get
			{
				return lstrpropIPAddress;
			}
			set
			{
				lstrpropIPAddress = value;
			}
		}
		[Alias("DESCR","ListenerDesc","ListenerDescription")]
		[Parameter(Mandatory=false,ValueFromPipelineByPropertyName=false,ValueFromPipeline=false)]
		public string[] Description
		{
			get
			{
				return lstrpropDescription;
			}
			set
			{
				lstrpropDescription = value;
			}
		}
		[Parameter(Mandatory=false,ValueFromPipelineByPropertyName=false,ValueFromPipeline=false)]
		[Alias("LOCLNAME")]
		public string[] LocalName
		{
			get
			{
				return lstrpropLocalName;
			}
			set
			{
				lstrpropLocalName = value;
			}
		}
		[Parameter(Mandatory=false,ValueFromPipelineByPropertyName=false,ValueFromPipeline=false)]
		[Alias("NTBNAMES")]		
		public int[] NetBIOSNames
		{
			get
			{
				return lstrpropNetbiosNames;
			}
			set
			{
				lstrpropNetbiosNames = value;
			}
		}
		[Parameter(Mandatory=false,ValueFromPipelineByPropertyName=false,ValueFromPipeline=false)]
		public int[] Port
		{
			get
			{
				return lstrpropPort;
			}
			set
			{
				lstrpropPort = value;
			}
		}
		[Parameter(Mandatory=false,ValueFromPipelineByPropertyName=false,ValueFromPipeline=false)]
		public int[] Sessions
		{
			get
			{
				return lstrpropSessions;
			}
			set
			{
				lstrpropSessions = value;
			}
		}
		[Parameter(Mandatory=false,ValueFromPipelineByPropertyName=false,ValueFromPipeline=false)]
		public int[] Socket
		{
			get
			{
				return lstrpropSocket;
			}
			set
			{
				lstrpropSocket = value;
			}
		}
		[Parameter(Mandatory=false,ValueFromPipelineByPropertyName=false,ValueFromPipeline=false)]
		[Alias("CONTROL")]
		public MQC.StartModeTypes[] StartMode
		{
			get
			{
				return lstrpropStartMode;
			}
			set
			{
				lstrpropStartMode = value;
			}
		}
		[Parameter(Mandatory=false,ValueFromPipelineByPropertyName=false,ValueFromPipeline=false)]
		[Alias("TransactionProgram","TransactionProgramName")]
		public string[] TPName
		{
			get
			{
				return lstrpropTPName;
			}
			set
			{
				lstrpropTPName = value;
			}
		}

		/// <summary>
		/// The attribute parameters are the same for every listener in the input. A listener of
		/// another transport gets an error for each transport-specific attribute given, while the
		/// remaining attributes still apply to it.
		/// </summary>
		protected override void ProcessRecord()
		{
			foreach(MQListener currentListener in listenerObjects)
			{
				WriteDebug("Modifying "+currentListener.Name+" on "+currentListener.QueueManager.Name.Trim());
				// ModifyListenerField sends the change to the queue manager first and returns true
				// only when the queue manager took it; the local object is updated afterwards so
				// PassThru output reflects the change. A false return (empty array, wrong
				// transport, declined confirmation, refused change) leaves the object untouched.
				if(ModifyListenerField(lstrpropAdapter,currentListener,MQC.MQIACH_ADAPTER,new int[]{MQC.MQXPT_NETBIOS}))
				{
					// ModifyListenerField has already checked the transport, so the case for that
					// transport is the one taken. The cast to the transport-specific subclass
					// relies on TransportType agreeing with the object's runtime type.
					switch(currentListener.TransportType)
					{
						case MQC.TransmissionProtocolTypes.NetBIOS:((MQNetBIOSListener)currentListener).Adapter = lstrpropAdapter[0];
							break;
					}
				}
					
				// Backlog is valid for two transports, so the TCP and SPX cases each cast to their
				// own listener class before storing the value.
				if(ModifyListenerField(lstrpropBacklog,currentListener,MQC.MQIACH_BACKLOG,new int[]{MQC.MQXPT_TCP,MQC.MQXPT_SPX}))
				{
					switch(currentListener.TransportType)
					{
						case MQC.TransmissionProtocolTypes.TCP:((MQTCPListener)currentListener).Backlog = lstrpropBacklog[0];
							break;
						case MQC.TransmissionProtocolTypes.SPX:((MQSPXListener)currentListener).Backlog = lstrpropBacklog[0];
							break;
					}
				}
					
				if(ModifyListenerField(lstrpropCommands,currentListener,MQC.MQIACH_COMMAND_COUNT,new int[]{MQC.MQXPT_NETBIOS}))
				{
					switch(currentListener.TransportType)
					{
						case MQC.TransmissionProtocolTypes.NetBIOS:((MQNetBIOSListener)currentListener).Commands = lstrpropCommands[0];
							break;
					}
				}
					
				if(ModifyListenerField(lstrpropIPAddress,currentListener,MQC.MQCACH_IP_ADDRESS,new int[]{MQC.MQXPT_TCP}))
				{
					switch(currentListener.TransportType)
					{
						case MQC.TransmissionProtocolTypes.TCP:((MQTCPListener)currentListener).IPAddress = lstrpropIPAddress[0];
							break;
					}
				}

				// No transport list is passed, so the check uses ALL_LSTR_TYPES, and the
				// base-class Description is set without a switch.
				if(ModifyListenerField(lstrpropDescription,currentListener,MQC.MQCACH_LISTENER_DESC))
				{
					currentListener.Description = lstrpropDescription[0];
				}

				if(ModifyListenerField(lstrpropLocalName,currentListener,MQC.MQCACH_LOCAL_NAME,new int[]{MQC.MQXPT_NETBIOS}))
				{
					switch(currentListener.TransportType)
					{
						case MQC.TransmissionProtocolTypes.NetBIOS:((MQNetBIOSListener)currentListener).LocalName = lstrpropLocalName[0];
							break;
					}
				}

				if(ModifyListenerField(lstrpropNetbiosNames,currentListener,MQC.MQIACH_NAME_COUNT,new int[]{MQC.MQXPT_NETBIOS}))
				{
					switch(currentListener.TransportType)
					{
						case MQC.TransmissionProtocolTypes.NetBIOS:((MQNetBIOSListener)currentListener).NetBIOSNames = lstrpropNetbiosNames[0];
							break;
					}
				}
					
				if(ModifyListenerField(lstrpropPort,currentListener,MQC.MQIACH_PORT,new int[]{MQC.MQXPT_TCP}))
				{
					switch(currentListener.TransportType)
					{
						case MQC.TransmissionProtocolTypes.TCP:((MQTCPListener)currentListener).Port = lstrpropPort[0];
							break;
					}
				}
					
				if(ModifyListenerField(lstrpropSessions,currentListener,MQC.MQIACH_SESSION_COUNT,new int[]{MQC.MQXPT_NETBIOS}))
				{
					switch(currentListener.TransportType)
					{
						case MQC.TransmissionProtocolTypes.NetBIOS:((MQNetBIOSListener)currentListener).Sessions = lstrpropSessions[0];
							break;
					}
				}
					
				if(ModifyListenerField(lstrpropSocket,currentListener,MQC.MQIACH_SOCKET,new int[]{MQC.MQXPT_SPX}))
				{
					switch(currentListener.TransportType)
					{
						case MQC.TransmissionProtocolTypes.SPX:((MQSPXListener)currentListener).Socket = lstrpropSocket[0];
							break;
					}
				}
					
				// The enum array is passed through object to reach the int[] overload; the runtime
				// lets an enum array be viewed as an array of its underlying integer type, so this
				// depends on StartModeTypes being int-backed. The confirmation prompt therefore
				// shows the numeric value, not the enum name.
				if(ModifyListenerField((int[])(object)lstrpropStartMode,currentListener,MQC.MQIACH_LISTENER_CONTROL))
				{
					currentListener.StartMode = lstrpropStartMode[0];
				}

				if(ModifyListenerField(lstrpropTPName,currentListener,MQC.MQCACH_TP_NAME,new int[]{MQC.MQXPT_LU62}))
				{
					switch(currentListener.TransportType)
					{
						case MQC.TransmissionProtocolTypes.LU62:((MQLU62Listener)currentListener).TPName = lstrpropTPName[0];
							break;
					}
				}
					
				// Written after every attribute has been tried, so the output carries each
				// accepted change, while attributes the queue manager refused keep their old
				// values.
				if(passThru.ToBool()) WriteObject(currentListener);
			}
		}

		/// <summary>
		/// The two overloads differ only in the value type, which selects the matching
		/// BuildPCFRequest overload and so the parameter type added to the PCF message.
		/// </summary>
		private bool SendPCFModifyCommand(int id,System.String newval,String objname,int objtype,MQQueueManager hostqmgr)
		{
			PCFMessage request = BuildPCFRequest(id,newval,objname,objtype);
			return SendPCFRequest(request,hostqmgr);
		}

		private bool SendPCFModifyCommand(int id,int newval,String objname,int objtype,MQQueueManager hostqmgr)
		{
			PCFMessage request = BuildPCFRequest(id,newval,objname,objtype);
			return SendPCFRequest(request,hostqmgr);
		}

		/// <summary>
		/// Opens a new PCFMessageAgent on the queue manager's connection for each request and
		/// disconnects it in finally, whether the send succeeded or not. Only a PCFException
		/// becomes a non-terminating error and a false return; any other exception propagates out
		/// of this method. The result of reading the first response's parameters is discarded, so
		/// success means Send and that call returned without throwing.
		/// </summary>
		private bool SendPCFRequest(PCFMessage pcfRequest,MQQueueManager hostqmgr)
		{
			PCFMessageAgent adminAgent = new PCFMessageAgent();
			try
			{
				adminAgent.Connect(hostqmgr.GetConnection(this));
				PCFMessage[] response = adminAgent.Send(pcfRequest,true);
				response[0].GetParameters();
				return true;
			}
			catch(PCFException pcfe)
			{
				// The message carries the completion and reason codes from the exception, which is
				// kept as the inner exception.
				ErrorRecord pcfError = new ErrorRecord(new RuntimeException("Failed ("+pcfe.CompCode+") due to reason code: "+pcfe.ReasonCode,pcfe),"Error accessing listeners",ErrorCategory.NotSpecified,null);
				WriteError(pcfError);
				return false;
			}
			finally
			{
				adminAgent.Disconnect();
			}
		}

        /// <summary>
        /// Change Listener identifies the object by listener name and transport type, so both go in
        /// first; the single attribute being changed is added last under its PCF id.
        /// </summary>
        private PCFMessage BuildPCFRequest(int id,int newval,string objname,int objtype)
        {
            PCFMessage request = new PCFMessage(MQC.MQCMD_CHANGE_LISTENER);
            request.AddParameter(MQC.MQCACH_LISTENER_NAME,objname);
            request.AddParameter(MQC.MQIACH_XMIT_PROTOCOL_TYPE,objtype);
            request.AddParameter(id,newval);
            return request;
        }

		/// <summary>
		/// Same layout as the int overload, used for character attributes such as the IP address,
		/// description or TP name.
		/// </summary>
		private PCFMessage BuildPCFRequest(int id,System.String newval,string objname,int objtype)
		{
			WriteDebug("building PCF request message");
			PCFMessage request = new PCFMessage(MQC.MQCMD_CHANGE_LISTENER);
			request.AddParameter(MQC.MQCACH_LISTENER_NAME,objname);
			request.AddParameter(MQC.MQIACH_XMIT_PROTOCOL_TYPE,objtype);
			request.AddParameter(id,newval);
			return request;
		}

		/// <summary>
		/// The three-argument overloads serve attributes valid for every transport by checking
		/// against ALL_LSTR_TYPES.
		/// </summary>
		private bool ModifyListenerField(int[] listenerproperty,MQListener listenerobject,int fieldid)
		{
			return ModifyListenerField(listenerproperty,listenerobject,fieldid,ALL_LSTR_TYPES);
		}
		private bool ModifyListenerField(String[] listenerproperty,MQListener listenerobject,int fieldid)
		{
            return ModifyListenerField(listenerproperty, listenerobject, fieldid, ALL_LSTR_TYPES);
		}
		/// <summary>
		/// Returns true only when a value was given, the listener's transport is in
		/// supportedlistenertypes, the change was confirmed or forced, and the queue manager took
		/// the PCF request.
		/// </summary>
		private bool ModifyListenerField(int[] listenerproperty,MQListener listenerobject,int fieldid,int[] supportedlistenertypes)
		{
			// An empty array means the parameter was not given, so nothing is sent and the caller
			// leaves the object unchanged.
			if(listenerproperty.Length>0)
			{
				WriteDebug("have at least one property to modify");
				// TransportType is cast to int and looked up among the MQXPT codes, so this check
				// depends on the enum values equalling those codes. Example: Port allows only
				// MQXPT_TCP, so for an SPX listener an InvalidOperation error is written and false
				// is returned.
				if(Array.IndexOf(supportedlistenertypes,(int)listenerobject.TransportType)==-1)
				{
					WriteError(new ErrorRecord(new RuntimeException(MQListener.GetPropertyDescription(fieldid)+" is not a valid property for listeners of this type ("+listenerobject.Name+")"),"Error modifying listeners",ErrorCategory.InvalidOperation,null));
					return false;
				}
				else
				{
					// Force skips the -Confirm handling for each change; -WhatIf still only
					// previews.
					if(!this.Forced(Force))
					{
						// ShouldProcess returns false under -WhatIf or when the user declines
						// under -Confirm. The text names the attribute, listener, queue manager
						// and element 0 of the values.
						if(!ShouldProcess("Modify "+MQListener.GetPropertyDescription(fieldid)+" of "+listenerobject.Name+" on "+listenerobject.QueueManager.Name.Trim()+" to "+listenerproperty[0],"Modifying "+MQListener.GetPropertyDescription(fieldid)+" of "+listenerobject.Name+" on "+listenerobject.QueueManager.Name.Trim()+" to "+listenerproperty[0],"Confirm change to WebSphere MQ object"))
						{
							return false;
						}						
					}
					// The result of the PCF send becomes the return value, so ProcessRecord
					// updates the local object only when the queue manager accepted the change.
					return SendPCFModifyCommand(fieldid,listenerproperty[0],listenerobject.Name,(int)listenerobject.TransportType,listenerobject.QueueManager);
				}
			}
			else
			{
				WriteDebug("no values to modify");
				return false;
			}
		}
		/// <summary>
		/// Same steps as the int overload, for string-valued attributes; element 0 of the strings
		/// is sent.
		/// </summary>
		private bool ModifyListenerField(String[] listenerproperty,MQListener listenerobject,int fieldid,int[] supportedlistenertypes)
		{
			if(listenerproperty.Length>0)
			{
				WriteDebug("have at least one property to modify");
				if(Array.IndexOf(supportedlistenertypes,(int)listenerobject.TransportType)==-1)
				{
					WriteError(new ErrorRecord(new RuntimeException(MQListener.GetPropertyDescription(fieldid)+" is not a valid property for listeners of this type ("+listenerobject.Name+")"),"Error modifying listeners",ErrorCategory.InvalidOperation,null));
					return false;
				}
				else
				{
					WriteDebug("valid listener type for property");
					if(!this.Forced(Force))
					{
						if(!ShouldProcess("Modify "+MQListener.GetPropertyDescription(fieldid)+" of "+listenerobject.Name+" on "+listenerobject.QueueManager.Name.Trim()+" to "+listenerproperty[0],"Modifying "+MQListener.GetPropertyDescription(fieldid)+" of "+listenerobject.Name+" on "+listenerobject.QueueManager.Name.Trim()+" to "+listenerproperty[0],"Confirm change to WebSphere MQ object"))
						{
							return false;
						}
					}
					return SendPCFModifyCommand(fieldid,listenerproperty[0],listenerobject.Name,(int)listenerobject.TransportType,listenerobject.QueueManager);
				}
			}
			else
			{
				WriteDebug("no values to modify");
				return false;
			}
		}
	}
}
