using System;

namespace IBM.WMQ
{
	/// <summary>
	/// Holds the numbers for one component's operations, plus lookups that turn a (component,
	/// method) pair into readable text for traces. Only static members are used, so the struct is
	/// never instantiated to do its work. znetFIRSTFUNC and znetMQMGRCONNECT both equal 0, so the
	/// first table entry serves both names.
	/// </summary>
	public struct FUNCID
	{
		/// <summary>
		/// MQQueueManager::Connect
		/// </summary>
		public const UInt32 znetFIRSTFUNC = 0;
		/// <summary>
		/// MQQueueManager::Connect
		/// </summary>
		public const UInt32 znetMQMGRCONNECT = 0;
		/// <summary>
		/// MQQueueManager::Disconnect
		/// </summary>
		public const UInt32 znetMQMGRDISCONNECT = 1;
		/// <summary>
		/// MQQueueManager::AccessQueue
		/// </summary>
		public const UInt32 znetMQMGRACCESSQUEUE = 2;
		/// <summary>
		/// MQQueueManager::Begin
		/// </summary>
		public const UInt32 znetMQMGRBEGIN = 3;
		/// <summary>
		/// MQQueueManager::Commit
		/// </summary>
		public const UInt32 znetMQMGRCOMMIT = 4;
		/// <summary>
		/// MQQueueManager::Backout
		/// </summary>
		public const UInt32 znetMQMGRBACKOUT = 5;
		/// <summary>
		/// MQQueueManager::Put
		/// </summary>
		public const UInt32 znetMQMGRPUT = 6;
		/// <summary>
		/// MQQueue::MQQueue
		/// </summary>
		public const UInt32 znetMQQUEQUE = 7;
		/// <summary>
		/// MQQueue::CopyMQMD
		/// </summary>
		public const UInt32 znetMQQUECOPYMQMD = 8;
		/// <summary>
		/// MQQueue::Put(message)
		/// </summary>
		public const UInt32 znetMQQUEPUT = 9;
		/// <summary>
		/// MQQueue::Get(message)
		/// </summary>
		public const UInt32 znetMQQUEGET = 10;
		/// <summary>
		/// MQMessage::GetBuffer
		/// </summary>
		public const UInt32 znetMQMSGGETBUFFER = 11;
		/// <summary>
		/// MQMessage::ClearMessage
		/// </summary>
		public const UInt32 znetMQMSGCLEARMESSAGE = 12;
		/// <summary>
		/// MQMessage::Read
		/// </summary>
		public const UInt32 znetMQMSGREAD = 13;
		/// <summary>
		/// MQMessage::ReadBoolean
		/// </summary>
		public const UInt32 znetMQMSGREADBOOLEAN = 14;
		/// <summary>
		/// MQMessage::ReadByte
		/// </summary>
		public const UInt32 znetMQMSGREADBYTE = 15;
		/// <summary>
		/// MQMessage::ReadBytes
		/// </summary>
		public const UInt32 znetMQMSGREADBYTES = 16;
		/// <summary>
		/// MQMessage::ReadChar
		/// </summary>
		public const UInt32 znetMQMSGREADCHAR = 17;
		/// <summary>
		/// MQMessage::ReadDecimal2
		/// </summary>
		public const UInt32 znetMQMSGREADDECIMAL2 = 18;
		/// <summary>
		/// MQMessage::ReadDecimal4
		/// </summary>
		public const UInt32 znetMQMSGREADDECIMAL4 = 19;
		/// <summary>
		/// MQMessage::ReadDecimal8
		/// </summary>
		public const UInt32 znetMQMSGREADDECIMAL8 = 20;
		/// <summary>
		/// MQMessage::ReadDouble
		/// </summary>
		public const UInt32 znetMQMSGREADDOUBLE = 21;
		/// <summary>
		/// MQMessage::ReadFloat
		/// </summary>
		public const UInt32 znetMQMSGREADFLOAT = 22;
		/// <summary>
		/// MQMessage::ReadFully
		/// </summary>
		public const UInt32 znetMQMSGREADFULLY = 23;
		/// <summary>
		/// MQMessage::ReadInt
		/// </summary>
		public const UInt32 znetMQMSGREADINT = 24;
		/// <summary>
		/// MQMessage::ReadInt2
		/// </summary>
		public const UInt32 znetMQMSGREADINT2 = 25;
		/// <summary>
		/// MQMessage::ReadInt4
		/// </summary>
		public const UInt32 znetMQMSGREADINT4 = 26;
		/// <summary>
		/// MQMessage::ReadInt8
		/// </summary>
		public const UInt32 znetMQMSGREADINT8 = 27;
		/// <summary>
		/// MQMessage::ReadLine
		/// </summary>
		public const UInt32 znetMQMSGREADLINE = 28;
		/// <summary>
		/// MQMessage::ReadLong
		/// </summary>
		public const UInt32 znetMQMSGREADLONG = 29;
		/// <summary>
		/// MQMessage::ReadShort
		/// </summary>
		public const UInt32 znetMQMSGREADSHORT = 30;
		/// <summary>
		/// MQMessage::ReadString
		/// </summary>
		public const UInt32 znetMQMSGREADSTRING = 31;
		/// <summary>
		/// MQMessage::ReadUInt2
		/// </summary>
		public const UInt32 znetMQMSGREADUINT2 = 32;
		/// <summary>
		/// MQMessage::ReadUnsignedByte
		/// </summary>
		public const UInt32 znetMQMSGREADUNSIGNEDBYTE = 33;
		/// <summary>
		/// MQMessage::ReadUnsignedShort
		/// </summary>
		public const UInt32 znetMQMSGREADUNSIGNEDSHORT = 34;
		/// <summary>
		/// MQMessage::ReadReverse
		/// </summary>
		public const UInt32 znetMQMSGREADREVERSE = 35;
		/// <summary>
		/// MQMessage::ReadUTF
		/// </summary>
		public const UInt32 znetMQMSGREADUTF = 36;
		/// <summary>
		/// MQMessage::ReadSeek
		/// </summary>
		public const UInt32 znetMQMSGSEEK = 37;
		/// <summary>
		/// MQMessage::SkipBytes
		/// </summary>
		public const UInt32 znetMQMSGSKIPBYTES = 38;
		/// <summary>
		/// MQMessage::Write
		/// </summary>
		public const UInt32 znetMQMSGWRITE = 39;
		/// <summary>
		/// MQMessage::WriteBoolean
		/// </summary>
		public const UInt32 znetMQMSGWRITEBOOLEAN = 40;
		/// <summary>
		/// MQMessage::WriteByte
		/// </summary>
		public const UInt32 znetMQMSGWRITEBYTE = 41;
		/// <summary>
		/// MQMessage::WriteBytes
		/// </summary>
		public const UInt32 znetMQMSGWRITEBYTES = 42;
		/// <summary>
		/// MQMessage::WriteChar
		/// </summary>
		public const UInt32 znetMQMSGWRITECHAR = 43;
		/// <summary>
		/// MQMessage::WriteChars
		/// </summary>
		public const UInt32 znetMQMSGWRITECHARS = 44;
		/// <summary>
		/// MQMessage::WriteDecimal2
		/// </summary>
		public const UInt32 znetMQMSGWRITEDECIMAL2 = 45;
		/// <summary>
		/// MQMessage::WriteDecimal4
		/// </summary>
		public const UInt32 znetMQMSGWRITEDECIMAL4 = 46;
		/// <summary>
		/// MQMessage::WriteDecimal8
		/// </summary>
		public const UInt32 znetMQMSGWRITEDECIMAL8 = 47;
		/// <summary>
		/// MQMessage::WriteDouble
		/// </summary>
		public const UInt32 znetMQMSGWRITEDOUBLE = 48;
		/// <summary>
		/// MQMessage::WriteFloat
		/// </summary>
		public const UInt32 znetMQMSGWRITEFLOAT = 49;
		/// <summary>
		/// MQMessage::WriteInt
		/// </summary>
		public const UInt32 znetMQMSGWRITEINT = 50;
		/// <summary>
		/// MQMessage::WriteInt2
		/// </summary>
		public const UInt32 znetMQMSGWRITEINT2 = 51;
		/// <summary>
		/// MQMessage::WriteInt4
		/// </summary>
		public const UInt32 znetMQMSGWRITEINT4 = 52;
		/// <summary>
		/// MQMessage::WriteInt8
		/// </summary>
		public const UInt32 znetMQMSGWRITEINT8 = 53;
		/// <summary>
		/// MQMessage::WriteLong
		/// </summary>
		public const UInt32 znetMQMSGWRITELONG = 54;
		/// <summary>
		/// MQMessage::WriteShort
		/// </summary>
		public const UInt32 znetMQMSGWRITESHORT = 55;
		/// <summary>
		/// MQMessage::WriteString
		/// </summary>
		public const UInt32 znetMQMSGWRITESTRING = 56;
		/// <summary>
		/// MQMessage::WriteUTF
		/// </summary>
		public const UInt32 znetMQMSGWRITEUTF = 57;
		/// <summary>
		/// MQMessage::ReadUnicodeLine
		/// </summary>
		public const UInt32 znetMQMSGREADUNICODELINE = 58;
		/// <summary>
		/// MQMessage::ReadConvertedLine
		/// </summary>
		public const UInt32 znetMQMSGREADCONVERTEDLINE = 59;
		/// <summary>
		/// MQAXQueueManager::AccessQueue
		/// </summary>
		public const UInt32 znetMQAXMGRACCESSQUEUE = 60;
		/// <summary>
		/// MQAXSession::AccessQueueManager
		/// </summary>
		public const UInt32 znetMQAXESSIONACCESSQMGR = 61;
		/// <summary>
		/// MQAXSession::AccessQueue
		/// </summary>
		public const UInt32 znetMQAXESSIONACCESSQUEUE = 62;
		/// <summary>
		/// MQAXSession::Accessmessage
		/// </summary>
		public const UInt32 znetMQAXESSIONACCESSMSG = 63;
		/// <summary>
		/// MQAXSession::AccessPutmessageOptions
		/// </summary>
		public const UInt32 znetMQAXESSIONACCESSPMO = 64;
		/// <summary>
		/// MQAXSession::AccessgetMessageOptions
		/// </summary>
		public const UInt32 znetMQAXESSIONACCESSGMO = 65;
		/// <summary>
		/// MQManagedObject::OpenForInquire
		/// </summary>
		public const UInt32 znetMQMANOBJOPENINQ = 66;
		/// <summary>
		/// MQManagedObject::OpenForSet
		/// </summary>
		public const UInt32 znetMQMANOBJOPENSET = 67;
		/// <summary>
		/// MQManagedObject::Close
		/// </summary>
		public const UInt32 znetMQMANOBJCLOSE = 68;
		/// <summary>
		/// MQManagedObject::Set
		/// </summary>
		public const UInt32 znetMQMANOBJSET = 69;
		/// <summary>
		/// MQManagedObject::Inquire
		/// </summary>
		public const UInt32 znetMQMANOBJINQUIRE = 70;
		/// <summary>
		/// MQManagedObject::QueryAttribute
		/// </summary>
		public const UInt32 znetMQMANOBJQRYATTR = 71;
		/// <summary>
		/// MQManagedObject::SetAttribute
		/// </summary>
		public const UInt32 znetMQMANOBJSETATTR = 72;
		/// <summary>
		/// MQServerConnector::CONN
		/// </summary>
		public const UInt32 znetMQSVRCTRCONN = 73;
		/// <summary>
		/// MQServerConnector::CONNX
		/// </summary>
		public const UInt32 znetMQSVRCTRCONNX = 74;
		/// <summary>
		/// MQServerConnector::DISC
		/// </summary>
		public const UInt32 znetMQSVRCTRDISC = 75;
		/// <summary>
		/// MQServerConnector::OPEN
		/// </summary>
		public const UInt32 znetMQSVRCTROPEN = 76;
		/// <summary>
		/// MQServerConnector::CLOSE
		/// </summary>
		public const UInt32 znetMQSVRCTRCLOSE = 77;
		/// <summary>
		/// MQServerConnector::PUT
		/// </summary>
		public const UInt32 znetMQSVRCTRPUT = 78;
		/// <summary>
		/// MQServerConnector::GET
		/// </summary>
		public const UInt32 znetMQSVRCTRGET = 79;
		/// <summary>
		/// MQServerConnector::INQ
		/// </summary>
		public const UInt32 znetMQSVRCTRINQ = 80;
		/// <summary>
		/// MQServerConnector::SET
		/// </summary>
		public const UInt32 znetMQSVRCTRSET = 81;
		/// <summary>
		/// MQServerConnector::BEGIN
		/// </summary>
		public const UInt32 znetMQSVRCTRBEGIN = 82;
		/// <summary>
		/// MQServerConnector::COMMIT
		/// </summary>
		public const UInt32 znetMQSVRCTRCMIT = 83;
		/// <summary>
		/// MQServerConnector::BACKOUT
		/// </summary>
		public const UInt32 znetMQSVRCTRBACK = 84;
		/// <summary>
		/// MQClientConnector::CONN
		/// </summary>
		public const UInt32 znetMQCLNTCTRCONN = 85;
		/// <summary>
		/// MQClientConnector::CONNX
		/// </summary>
		public const UInt32 znetMQCLNTCTRCONNX = 86;
		/// <summary>
		/// MQClientConnector::DISC
		/// </summary>
		public const UInt32 znetMQCLNTCTRDISC = 87;
		/// <summary>
		/// MQClientConnector::OPEN
		/// </summary>
		public const UInt32 znetMQCLNTCTROPEN = 88;
		/// <summary>
		/// MQClientConnector::CLOSE
		/// </summary>
		public const UInt32 znetMQCLNTCTRCLOSE = 89;
		/// <summary>
		/// MQClientConnector::PUT
		/// </summary>
		public const UInt32 znetMQCLNTCTRPUT = 90;
		/// <summary>
		/// MQClientConnector::GET
		/// </summary>
		public const UInt32 znetMQCLNTCTRGET = 91;
		/// <summary>
		/// MQClientConnector::INQ
		/// </summary>
		public const UInt32 znetMQCLNTCTRINQ = 92;
		/// <summary>
		/// MQClientConnector::SET
		/// </summary>
		public const UInt32 znetMQCLNTCTRSET = 93;
		/// <summary>
		/// MQClientConnector::BEGIN
		/// </summary>
		public const UInt32 znetMQCLNTCTRBEGIN = 94;
		/// <summary>
		/// MQClientConnector::COMMIT
		/// </summary>
		public const UInt32 znetMQCLNTCTRCMIT = 95;
		/// <summary>
		/// MQClientConnector::BACKOUT
		/// </summary>
		public const UInt32 znetMQCLNTCTRBACK = 96;
		/// <summary>
		/// MQXAClientConnector::CONN
		/// </summary>
		public const UInt32 znetMQXACLNTCTRCONN = 97;
		/// <summary>
		/// MQXAClientConnector::CONNX
		/// </summary>
		public const UInt32 znetMQXACLNTCTRCONNX = 98;
		/// <summary>
		/// MQXAClientConnector::DISC
		/// </summary>
		public const UInt32 znetMQXACLNTCTRDISC = 99;
		/// <summary>
		/// MQXAClientConnector::OPEN
		/// </summary>
		public const UInt32 znetMQXACLNTCTROPEN = 100;
		/// <summary>
		/// MQXAClientConnector::CLOSE
		/// </summary>
		public const UInt32 znetMQXACLNTCTRCLOSE = 101;
		/// <summary>
		/// MQXAClientConnector::PUT
		/// </summary>
		public const UInt32 znetMQXACLNTCTRPUT = 102;
		/// <summary>
		/// MQXAClientConnector::GET
		/// </summary>
		public const UInt32 znetMQXACLNTCTRGET = 103;
		/// <summary>
		/// MQXAClientConnector::INQ
		/// </summary>
		public const UInt32 znetMQXACLNTCTRINQ = 104;
		/// <summary>
		/// MQXAClientConnector::SET
		/// </summary>
		public const UInt32 znetMQXACLNTCTRSET = 105;
		/// <summary>
		/// MQXAClientConnector::BEGIN
		/// </summary>
		public const UInt32 znetMQXACLNTCTRBEGIN = 106;
		/// <summary>
		/// MQXAClientConnector::COMMIT
		/// </summary>
		public const UInt32 znetMQXACLNTCTRCMIT = 107;
		/// <summary>
		/// MQXAClientConnector::BACKOUT
		/// </summary>
		public const UInt32 znetMQXACLNTCTRBACK = 108;
		/// <summary>
		/// MQManagedClientConnector::CONN
		/// </summary>
		public const UInt32 znetMQMANCLNTCTRCONN = 109;
		/// <summary>
		/// MQManagedClientConnector::CONNX
		/// </summary>
		public const UInt32 znetMQMANCLNTCTRCONNX = 110;
		/// <summary>
		/// MQManagedClientConnector::DoConn
		/// </summary>
		public const UInt32 znetMQMANCLNTCTRDOCONN = 111;
		/// <summary>
		/// MQManagedClientConnector::DISC
		/// </summary>
		public const UInt32 znetMQMANCLNTCTRDISC = 112;
		/// <summary>
		/// MQManagedClientConnector::OPEN
		/// </summary>
		public const UInt32 znetMQMANCLNTCTROPEN = 113;
		/// <summary>
		/// MQManagedClientConnector::CLOSE
		/// </summary>
		public const UInt32 znetMQMANCLNTCTRCLOSE = 114;
		/// <summary>
		/// MQManagedClientConnector::PUT
		/// </summary>
		public const UInt32 znetMQMANCLNTCTRPUT = 115;
		/// <summary>
		/// MQManagedClientConnector::GET
		/// </summary>
		public const UInt32 znetMQMANCLNTCTRGET = 116;
		/// <summary>
		/// MQManagedClientConnector::INQ
		/// </summary>
		public const UInt32 znetMQMANCLNTCTRINQ = 117;
		/// <summary>
		/// MQManagedClientConnector::SET
		/// </summary>
		public const UInt32 znetMQMANCLNTCTRSET = 118;
		/// <summary>
		/// MQManagedClientConnector::BEGIN
		/// </summary>
		public const UInt32 znetMQMANCLNTCTRBEGIN = 119;
		/// <summary>
		/// MQManagedClientConnector::COMMIT
		/// </summary>
		public const UInt32 znetMQMANCLNTCTRCMIT = 120;
		/// <summary>
		/// MQManagedClientConnector::BACKOUT
		/// </summary>
		public const UInt32 znetMQMANCLNTCTRBACK = 121;
		/// <summary>
		/// MQServerConnector::PUT1
		/// </summary>
		public const UInt32 znetMQSVRCTRPUT1 = 122;
		/// <summary>
		/// MQClientConnector::PUT1
		/// </summary>
		public const UInt32 znetMQCLNTCTRPUT1 = 123;
		/// <summary>
		/// MQXAClientConnector::PUT1
		/// </summary>
		public const UInt32 znetMQXACLNTCTRPUT1 = 124;
		/// <summary>
		/// MQManagedClientConnector::PUT1
		/// </summary>
		public const UInt32 znetMQMANCLNTCTRPUT1 = 125;
		/// <summary>
		/// MQFAP::InitialiseSession
		/// </summary>
		public const UInt32 znetMQFAPINITSESS = 126;
		/// <summary>
		/// MQFAP::SendConnect
		/// </summary>
		public const UInt32 znetMQFAPSENDCONNECT = 127;
		/// <summary>
		/// MQFAP::MakeConnection
		/// </summary>
		public const UInt32 znetMQFAPMAKECONNECTION = 128;
		/// <summary>
		/// MQFAP::Disconnect
		/// </summary>
		public const UInt32 znetMQFAPDISCONNECT = 129;
		/// <summary>
		/// MQFAP::MQOPEN
		/// </summary>
		public const UInt32 znetMQFAPMQOPEN = 130;
		/// <summary>
		/// MQFAP::MQCLOSE
		/// </summary>
		public const UInt32 znetMQFAPMQCLOSE = 131;
		/// <summary>
		/// MQFAP::MQSET
		/// </summary>
		public const UInt32 znetMQFAPMQSET = 132;
		/// <summary>
		/// MQFAP::MQINQ
		/// </summary>
		public const UInt32 znetMQFAPMQINQ = 133;
		/// <summary>
		/// MQFAP::MQPUT
		/// </summary>
		public const UInt32 znetMQFAPMQPUT = 134;
		/// <summary>
		/// MQFAP::MQGET
		/// </summary>
		public const UInt32 znetMQFAPMQGET = 135;
		/// <summary>
		/// MQFAP::MQCMIT
		/// </summary>
		public const UInt32 znetMQFAPMQCMIT = 136;
		/// <summary>
		/// MQFAP::MQBACK
		/// </summary>
		public const UInt32 znetMQFAPMQBACK = 137;
		/// <summary>
		/// MQChannelTable::<const>
		/// </summary>
		public const UInt32 znetMQCHLTABCONST = 138;
		/// <summary>
		/// MQChannelTable::ReadMQServer
		/// </summary>
		public const UInt32 znetMQCHLTABREADMQSERVER = 139;
		/// <summary>
		/// MQChannelTable::FindFirstChannel
		/// </summary>
		public const UInt32 znetMQCHLTABFINDFIRSTCHANNEL = 140;
		/// <summary>
		/// MQChannelTable::FindChannel
		/// </summary>
		public const UInt32 znetMQCHLTABFINDCHANNEL = 141;
		/// <summary>
		/// MQChannelTable::GetChannelDefinition
		/// </summary>
		public const UInt32 znetMQCHLTABGETCHANNELDEF = 142;
		/// <summary>
		/// MQChannelDefinition::<const>
		/// </summary>
		public const UInt32 znetMQCHLDEFCONST = 143;
		/// <summary>
		/// MQTCPConnection::ConnectSocket
		/// </summary>
		public const UInt32 znetMQTCPCONNCONNECTSOCKET = 144;
		/// <summary>
		/// MQTCPConnection::CloseSocket
		/// </summary>
		public const UInt32 znetMQTCPCONNCLOSESOCKET = 145;
		/// <summary>
		/// MQTCPConnection::SendData
		/// </summary>
		public const UInt32 znetMQTCPCONNSENDDATA = 146;
		/// <summary>
		/// MQTCPConnection::ReceiveData
		/// </summary>
		public const UInt32 znetMQTCPCONNRECEIVEDATA = 147;
		/// <summary>
		/// MQServerConnector::SPIGet
		/// </summary>
		public const UInt32 znetMQSVRCTRSPIGET = 148;
		/// <summary>
		/// MQServerConnector::SPIPut
		/// </summary>
		public const UInt32 znetMQSVRCTRSPIPUT = 149;
		/// <summary>
		/// MQServerConnector::SPIQuerySPI
		/// </summary>
		public const UInt32 znetMQSVRCTRSPIQUERYSPI = 150;
		/// <summary>
		/// MQServerConnector::SPIActivateMessage
		/// </summary>
		public const UInt32 znetMQSVRCTRSPIACTIVATEMSG = 151;
		/// <summary>
		/// MQServerConnector::SPISyncpoint
		/// </summary>
		public const UInt32 znetMQSVRCTRSPISYNCPOINT = 152;
		/// <summary>
		/// MQClientConnector::SPIGet
		/// </summary>
		public const UInt32 znetMQCLNTCTRSPIGET = 153;
		/// <summary>
		/// MQClientConnector::SPIPut
		/// </summary>
		public const UInt32 znetMQCLNTCTRSPIPUT = 154;
		/// <summary>
		/// MQClientConnector::SPIQuerySPI
		/// </summary>
		public const UInt32 znetMQCLNTCTRSPIQUERYSPI = 155;
		/// <summary>
		/// MQClientConnector::SPIActivateMessage
		/// </summary>
		public const UInt32 znetMQCLNTCTRSPIACTIVATEMSG = 156;
		/// <summary>
		/// MQClientConnector::SPISyncpoint
		/// </summary>
		public const UInt32 znetMQCLNTCTRSPISYNCPOINT = 157;
		/// <summary>
		/// MQXAClientConnector::SPIGet
		/// </summary>
		public const UInt32 znetMQXACLNTCTRSPIGET = 158;
		/// <summary>
		/// MQXAClientConnector::SPIPut
		/// </summary>
		public const UInt32 znetMQXACLNTCTRSPIPUT = 159;
		/// <summary>
		/// MQXAClientConnector::SPIQuerySPI
		/// </summary>
		public const UInt32 znetMQXACLNTCTRSPIQUERYSPI = 160;
		/// <summary>
		/// MQXAClientConnector::SPIActivateMessage
		/// </summary>
		public const UInt32 znetMQXACLNTCTRSPIACTIVATEMSG = 161;
		/// <summary>
		/// MQXAClientConnector::SPISyncpoint
		/// </summary>
		public const UInt32 znetMQXACLNTCTRSPISYNCPOINT = 162;
		/// <summary>
		/// MQManagedClientConnector::SPIGet
		/// </summary>
		public const UInt32 znetMQMANCLNTCTRSPIGET = 163;
		/// <summary>
		/// MQManagedClientConnector::SPIPut
		/// </summary>
		public const UInt32 znetMQMANCLNTCTRSPIPUT = 164;
		/// <summary>
		/// MQManagedClientConnector::SPIQuerySPI
		/// </summary>
		public const UInt32 znetMQMANCLNTCTRSPIQUERYSPI = 165;
		/// <summary>
		/// MQManagedClientConnector::SPIActivateMessage
		/// </summary>
		public const UInt32 znetMQMANCLNTCTRSPIACTIVATEMSG = 166;
		/// <summary>
		/// MQManagedClientConnector::SPISyncpoint
		/// </summary>
		public const UInt32 znetMQMANCLNTCTRSPISYNCPOINT = 167;
		/// <summary>
		/// MQQueueManager::QuerySPI
		/// </summary>
		public const UInt32 znetMQMGRQUERYSPI = 168;
		/// <summary>
		/// MQQueueManager::ActivateMessage
		/// </summary>
		public const UInt32 znetMQMGRACTIVATEMSG = 169;
		/// <summary>
		/// MQQueueManager::Syncpoint
		/// </summary>
		public const UInt32 znetMQMGRSYNCPOINT = 170;
		/// <summary>
		/// MQQueue::Put(message,pmo)
		/// </summary>
		public const UInt32 znetMQQUEPUTPMO = 171;
		/// <summary>
		/// MQQueue::Put(message,pmo,spiOptions,useSPI)
		/// </summary>
		public const UInt32 znetMQQUEPUTFULL = 172;
		/// <summary>
		/// MQQueue::Get(message,gmo)
		/// </summary>
		public const UInt32 znetMQQUEGETGMO = 173;
		/// <summary>
		/// MQQueue::Get(message,gmo,maxMsgSize)
		/// </summary>
		public const UInt32 znetMQQUEGETGMOSZ = 174;
		/// <summary>
		/// MQQueue::Get(message,gmo,maxMsgSize,spiOptions,useSPI)
		/// </summary>
		public const UInt32 znetMQQUEGETFULL = 175;
		/// <summary>
		/// MQSPIQueueManager::SPISupportsDeferred
		/// </summary>
		public const UInt32 znetMQSPIMGRSPISUPPORTSDEFERRED = 176;
		/// <summary>
		/// MQSPIQueueManager::SPIActivateDeferred
		/// </summary>
		public const UInt32 znetMQSPIMGRSPIACTIVATEDEFERRED = 177;
		/// <summary>
		/// MQSPIQueueManager::SPICancelDeferred
		/// </summary>
		public const UInt32 znetMQSPIMGRSPICANCELDEFERRED = 178;
		/// <summary>
		/// MQSPIQueueManager::SPISupportsInherited
		/// </summary>
		public const UInt32 znetMQSPIMGRSPISUPPORTSINHERITED = 179;
		/// <summary>
		/// MQSPIQueueManager::SPIAsyncCommit
		/// </summary>
		public const UInt32 znetMQSPIMGRSPIASYNCCOMMIT = 180;
		/// <summary>
		/// MQSPIQueueManager::AccessSPIQueue
		/// </summary>
		public const UInt32 znetMQSPIMGRACCESSSPIQUEUE = 181;
		/// <summary>
		/// MQSPIQueue::SPIPut
		/// </summary>
		public const UInt32 znetMQSPIQUESPIPUT = 182;
		/// <summary>
		/// MQSPIQueue::SPIDeferredPut
		/// </summary>
		public const UInt32 znetMQSPIQUESPIDEFERREDPUT = 183;
		/// <summary>
		/// MQSPIQueue::SPIGet(message,gmo,spigo)
		/// </summary>
		public const UInt32 znetMQSPIQUESPIGETGMO = 184;
		/// <summary>
		/// MQSPIQueue::SPIGet(message,gmo,spigo,maxMsgSize)
		/// </summary>
		public const UInt32 znetMQSPIQUESPIGETGMOSZ = 185;
		/// <summary>
		/// MQFAP::SPIPut
		/// </summary>
		public const UInt32 znetMQFAPSPIPUT = 186;
		/// <summary>
		/// MQFAP::SPIGet
		/// </summary>
		public const UInt32 znetMQFAPSPIGET = 187;
		/// <summary>
		/// MQFAP::SPIQuerySPI
		/// </summary>
		public const UInt32 znetMQFAPSPIQUERYSPI = 188;
		/// <summary>
		/// MQFAP::SPIActivateMessage
		/// </summary>
		public const UInt32 znetMQFAPSPIACTIVATEMSG = 189;
		/// <summary>
		/// MQFAP::SPISyncpoint
		/// </summary>
		public const UInt32 znetMQFAPSPISYNCPOINT = 190;
		/// <summary>
		/// MQFAP::NegotiateSecurity
		/// </summary>
		public const UInt32 znetMQFAPNEGOTIATESECURITY = 191;
		/// <summary>
		/// MQFAP::MQPUT1
		/// </summary>
		public const UInt32 znetMQFAPMQPUT1 = 192;
		/// <summary>
		/// MQFAP::SendConnAuth
		/// </summary>
		public const UInt32 znetMQFAPSENDCONNAUTH = 193;
		/// <summary>
		/// ManagedCommonServices::FFST
		/// </summary>
		public const UInt32 znetMANCSFFST = 194;
		/// <summary>
		/// ManagedCommonServices::DisplayMessage
		/// </summary>
		public const UInt32 znetMANCSDISPLAYMESSAGE = 195;
		/// <summary>
		/// ManagedCommonServices::GetMessage
		/// </summary>
		public const UInt32 znetMANCSGETMESSAGE = 196;
		/// <summary>
		/// ManagedCommonServices::ConvertString
		/// </summary>
		public const UInt32 znetMANCSCONVERTSTRING = 197;
		/// <summary>
		/// ManagedCommonServices::OpenLogFile
		/// </summary>
		public const UInt32 znetMANCSOPENLOGFILE = 198;
		/// <summary>
		/// ManagedCommonServices::SetLogPosition
		/// </summary>
		public const UInt32 znetMANCSSETLOGPOSITION = 199;
		/// <summary>
		/// MQFAP::SendData
		/// </summary>
		public const UInt32 znetMQFAPSENDDATA = 200;
		/// <summary>
		/// MQFAP::ReceiveData
		/// </summary>
		public const UInt32 znetMQFAPRECEIVEDATA = 201;
		/// <summary>
		/// MQChannelExitHandler::LoadExits
		/// </summary>
		public const UInt32 znetMQCHLEXTHNDLOADEXITS = 202;
		/// <summary>
		/// MQChannelExitHandler::LoadExit
		/// </summary>
		public const UInt32 znetMQCHLEXTHNDLOADEXIT = 203;
		/// <summary>
		/// MQChannelExitHandler::InvokeExits
		/// </summary>
		public const UInt32 znetMQCHLEXTHNDINVOKE = 204;
		/// <summary>
		/// MQChannelExitHandler::InitSecurity
		/// </summary>
		public const UInt32 znetMQCHLEXTHNDINITSECURITY = 205;
		/// <summary>
		/// MQChannelExitHandler::ProcessSecurity
		/// </summary>
		public const UInt32 znetMQCHLEXTHNDPROCESSSECURITY = 206;
		/// <summary>
		/// MQChannelExitHandler::ProcessSendExits
		/// </summary>
		public const UInt32 znetMQCHLEXTHNDPROCESSSEND = 207;
		/// <summary>
		/// MQChannelExitHandler::ProcessReceiveExits
		/// </summary>
		public const UInt32 znetMQCHLEXTHNDPROCESSRECEIVE = 208;
		/// <summary>
		/// MQChannelExitHandler::TermExits
		/// </summary>
		public const UInt32 znetMQCHLEXTHNDTERMEXITS = 209;
		/// <summary>
		/// ManagedCommonServices::FileAddACE
		/// </summary>
		public const UInt32 znetMANCSFILEADDACE = 210;

		/// <summary>
		/// Each string sits at the index equal to its constant above, so dotnetFuncs[znetMQQUEPUT]
		/// (index 9) is "MQQueue::Put(message)". A new entry must be appended in the same position
		/// as its new constant. Inserting or reordering entries shifts every later name, and traces
		/// then report the wrong operation without any error. The table holds 211 entries, numbered
		/// 0 through 210, with the last one matching znetMANCSFILEADDACE.
		/// </summary>
		internal static String[] dotnetFuncs =
		{
			"MQQueueManager::Connect",
			"MQQueueManager::Disconnect",
			"MQQueueManager::AccessQueue",
			"MQQueueManager::Begin",
			"MQQueueManager::Commit",
			"MQQueueManager::Backout",
			"MQQueueManager::Put",
			"MQQueue::MQQueue",
			"MQQueue::CopyMQMD",
			"MQQueue::Put(message)",
			"MQQueue::Get(message)",
			"MQMessage::GetBuffer",
			"MQMessage::ClearMessage",
			"MQMessage::Read",
			"MQMessage::ReadBoolean",
			"MQMessage::ReadByte",
			"MQMessage::ReadBytes",
			"MQMessage::ReadChar",
			"MQMessage::ReadDecimal2",
			"MQMessage::ReadDecimal4",
			"MQMessage::ReadDecimal8",
			"MQMessage::ReadDouble",
			"MQMessage::ReadFloat",
			"MQMessage::ReadFully",
			"MQMessage::ReadInt",
			"MQMessage::ReadInt2",
			"MQMessage::ReadInt4",
			"MQMessage::ReadInt8",
			"MQMessage::ReadLine",
			"MQMessage::ReadLong",
			"MQMessage::ReadShort",
			"MQMessage::ReadString",
			"MQMessage::ReadUInt2",
			"MQMessage::ReadUnsignedByte",
			"MQMessage::ReadUnsignedShort",
			"MQMessage::ReadReverse",
			"MQMessage::ReadUTF",
			"MQMessage::ReadSeek",
			"MQMessage::SkipBytes",
			"MQMessage::Write",
			"MQMessage::WriteBoolean",
			"MQMessage::WriteByte",
			"MQMessage::WriteBytes",
			"MQMessage::WriteChar",
			"MQMessage::WriteChars",
			"MQMessage::WriteDecimal2",
			"MQMessage::WriteDecimal4",
			"MQMessage::WriteDecimal8",
			"MQMessage::WriteDouble",
			"MQMessage::WriteFloat",
			"MQMessage::WriteInt",
			"MQMessage::WriteInt2",
			"MQMessage::WriteInt4",
			"MQMessage::WriteInt8",
			"MQMessage::WriteLong",
			"MQMessage::WriteShort",
			"MQMessage::WriteString",
			"MQMessage::WriteUTF",
			"MQMessage::ReadUnicodeLine",
			"MQMessage::ReadConvertedLine",
			"MQAXQueueManager::AccessQueue",
			"MQAXSession::AccessQueueManager",
			"MQAXSession::AccessQueue",
			"MQAXSession::Accessmessage",
			"MQAXSession::AccessPutmessageOptions",
			"MQAXSession::AccessgetMessageOptions",
			"MQManagedObject::OpenForInquire",
			"MQManagedObject::OpenForSet",
			"MQManagedObject::Close",
			"MQManagedObject::Set",
			"MQManagedObject::Inquire",
			"MQManagedObject::QueryAttribute",
			"MQManagedObject::SetAttribute",
			"MQServerConnector::CONN",
			"MQServerConnector::CONNX",
			"MQServerConnector::DISC",
			"MQServerConnector::OPEN",
			"MQServerConnector::CLOSE",
			"MQServerConnector::PUT",
			"MQServerConnector::GET",
			"MQServerConnector::INQ",
			"MQServerConnector::SET",
			"MQServerConnector::BEGIN",
			"MQServerConnector::COMMIT",
			"MQServerConnector::BACKOUT",
			"MQClientConnector::CONN",
			"MQClientConnector::CONNX",
			"MQClientConnector::DISC",
			"MQClientConnector::OPEN",
			"MQClientConnector::CLOSE",
			"MQClientConnector::PUT",
			"MQClientConnector::GET",
			"MQClientConnector::INQ",
			"MQClientConnector::SET",
			"MQClientConnector::BEGIN",
			"MQClientConnector::COMMIT",
			"MQClientConnector::BACKOUT",
			"MQXAClientConnector::CONN",
			"MQXAClientConnector::CONNX",
			"MQXAClientConnector::DISC",
			"MQXAClientConnector::OPEN",
			"MQXAClientConnector::CLOSE",
			"MQXAClientConnector::PUT",
			"MQXAClientConnector::GET",
			"MQXAClientConnector::INQ",
			"MQXAClientConnector::SET",
			"MQXAClientConnector::BEGIN",
			"MQXAClientConnector::COMMIT",
			"MQXAClientConnector::BACKOUT",
			"MQManagedClientConnector::CONN",
			"MQManagedClientConnector::CONNX",
			"MQManagedClientConnector::DoConn",
			"MQManagedClientConnector::DISC",
			"MQManagedClientConnector::OPEN",
			"MQManagedClientConnector::CLOSE",
			"MQManagedClientConnector::PUT",
			"MQManagedClientConnector::GET",
			"MQManagedClientConnector::INQ",
			"MQManagedClientConnector::SET",
			"MQManagedClientConnector::BEGIN",
			"MQManagedClientConnector::COMMIT",
			"MQManagedClientConnector::BACKOUT",
			"MQServerConnector::PUT1",
			"MQClientConnector::PUT1",
			"MQXAClientConnector::PUT1",
			"MQManagedClientConnector::PUT1",
			"MQFAP::InitialiseSession",
			"MQFAP::SendConnect",
			"MQFAP::MakeConnection",
			"MQFAP::Disconnect",
			"MQFAP::MQOPEN",
			"MQFAP::MQCLOSE",
			"MQFAP::MQSET",
			"MQFAP::MQINQ",
			"MQFAP::MQPUT",
			"MQFAP::MQGET",
			"MQFAP::MQCMIT",
			"MQFAP::MQBACK",
			"MQChannelTable::<const>",
			"MQChannelTable::ReadMQServer",
			"MQChannelTable::FindFirstChannel",
			"MQChannelTable::FindChannel",
			"MQChannelTable::GetChannelDefinition",
			"MQChannelDefinition::<const>",
			"MQTCPConnection::ConnectSocket",
			"MQTCPConnection::CloseSocket",
			"MQTCPConnection::SendData",
			"MQTCPConnection::ReceiveData",
			"MQServerConnector::SPIGet",
			"MQServerConnector::SPIPut",
			"MQServerConnector::SPIQuerySPI",
			"MQServerConnector::SPIActivateMessage",
			"MQServerConnector::SPISyncpoint",
			"MQClientConnector::SPIGet",
			"MQClientConnector::SPIPut",
			"MQClientConnector::SPIQuerySPI",
			"MQClientConnector::SPIActivateMessage",
			"MQClientConnector::SPISyncpoint",
			"MQXAClientConnector::SPIGet",
			"MQXAClientConnector::SPIPut",
			"MQXAClientConnector::SPIQuerySPI",
			"MQXAClientConnector::SPIActivateMessage",
			"MQXAClientConnector::SPISyncpoint",
			"MQManagedClientConnector::SPIGet",
			"MQManagedClientConnector::SPIPut",
			"MQManagedClientConnector::SPIQuerySPI",
			"MQManagedClientConnector::SPIActivateMessage",
			"MQManagedClientConnector::SPISyncpoint",
			"MQQueueManager::QuerySPI",
			"MQQueueManager::ActivateMessage",
			"MQQueueManager::Syncpoint",
			"MQQueue::Put(message,pmo)",
			"MQQueue::Put(message,pmo,spiOptions,useSPI)",
			"MQQueue::Get(message,gmo)",
			"MQQueue::Get(message,gmo,maxMsgSize)",
			"MQQueue::Get(message,gmo,maxMsgSize,spiOptions,useSPI)",
			"MQSPIQueueManager::SPISupportsDeferred",
			"MQSPIQueueManager::SPIActivateDeferred",
			"MQSPIQueueManager::SPICancelDeferred",
			"MQSPIQueueManager::SPISupportsInherited",
			"MQSPIQueueManager::SPIAsyncCommit",
			"MQSPIQueueManager::AccessSPIQueue",
			"MQSPIQueue::SPIPut",
			"MQSPIQueue::SPIDeferredPut",
			"MQSPIQueue::SPIGet(message,gmo,spigo)",
			"MQSPIQueue::SPIGet(message,gmo,spigo,maxMsgSize)",
			"MQFAP::SPIPut",
			"MQFAP::SPIGet",
			"MQFAP::SPIQuerySPI",
			"MQFAP::SPIActivateMessage",
			"MQFAP::SPISyncpoint",
			"MQFAP::NegotiateSecurity",
			"MQFAP::MQPUT1",
			"MQFAP::SendConnAuth",
			"ManagedCommonServices::FFST",
			"ManagedCommonServices::DisplayMessage",
			"ManagedCommonServices::GetMessage",
			"ManagedCommonServices::ConvertString",
			"ManagedCommonServices::OpenLogFile",
			"ManagedCommonServices::SetLogPosition",
			"MQFAP::SendData",
			"MQFAP::ReceiveData",
			"MQChannelExitHandler::LoadExits",
			"MQChannelExitHandler::LoadExit",
			"MQChannelExitHandler::InvokeExits",
			"MQChannelExitHandler::InitSecurity",
			"MQChannelExitHandler::ProcessSecurity",
			"MQChannelExitHandler::ProcessSendExits",
			"MQChannelExitHandler::ProcessReceiveExits",
			"MQChannelExitHandler::TermExits",
			"ManagedCommonServices::FileAddACE",
		};


		/// <summary>
		/// Returns a string describing function
		/// with the given component and method Ids
		/// </summary>
		public static String GetFunctionName(UInt32 component, UInt32 method)
		{
			// Stays null when the component is not recognised. The null check below depends on
			// that.
			String[] functions = null;

			// Only one component number is recognised here. Any other component leaves functions
			// null, and the result falls through to the "Unknown" label.
			switch (component)
			{
				// The case label reuses znetMQMSGWRITECHARS, so the component number matched is
				// 44. A caller must pass 44 as the component to get names from dotnetFuncs. This
				// must stay in step with the matching case in GetComponentId, so that a name and
				// its component code agree.
				case FUNCID.znetMQMSGWRITECHARS:
					{
						// This assigns the shared static array itself, so a write through
						// functions would change dotnetFuncs for every caller.
						functions = FUNCID.dotnetFuncs;
						break;
					}
				
			}

			// Stays null unless a table lookup succeeds, which makes the fallback below the single
			// place where unknown input is handled.
			String funcName = null;

			// method is unsigned, so only the upper bound needs checking. Any method of 211 or
			// more is rejected instead of throwing IndexOutOfRangeException. The null test must
			// come first, because Length is read only after it passes.
			if (functions != null && method < functions.Length)
			{
				// A null element in the table would leave funcName null here, and the fallback
				// below would still label it.
				funcName = functions[method];
			}

			// Covers three cases: an unrecognised component, a method past the end of the table,
			// and a null table entry.
			if (funcName == null)
			{
				// Gives a readable label that still carries both numbers, so unmapped calls stay
				// traceable. For example, component 7 with method 3 gives "Unknown (7,3)", and
				// component 44 with method 300 gives "Unknown (44,300)".
				funcName = "Unknown (" + component + "," + method + ")";
			}

			// Never returns null. Callers always get either a table name or the "Unknown (...)"
			// label.
			return funcName;
		}

		/// <summary>
		/// Returns a string describing the component function is part of
		/// with the given component Id
		/// </summary>
		public static String GetComponentId(UInt32 component)
		{
			String componentId = null;

			// Uses the same component numbering as GetFunctionName. A component that gets names
			// there should get a matching code here.
			switch (component)
			{
				// Component 44 is the value of znetMQMSGWRITECHARS, the same number
				// GetFunctionName accepts for dotnetFuncs.
				case FUNCID.znetMQMSGWRITECHARS:
					{
						// A two-letter code for the component whose names come from dotnetFuncs.
						componentId = "DN";
						break;
					}
				// Every other component number, including 0, gets the generic code. So this
				// method, like GetFunctionName, never returns null.
				default:
					{
						componentId = "UN";
						break;
					}
			}

			// Always one of the two codes set above, because the default branch covers every
			// unmatched value.
			return componentId;
		}
	}
}
