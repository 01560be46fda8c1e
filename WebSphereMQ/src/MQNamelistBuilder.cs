/*
 * Builds an MQNamelist for one namelist by sending a PCF inquiry for all its attributes. Each
 * returned attribute is copied into a local variable that starts at a default. After parsing, the
 * host queue manager's platform decides which object is returned: a z/OS-specific MQNamelistZ,
 * which also holds type, disposition and scope, or a plain MQNamelist.
 */
using System;
using System.Management.Automation;
using System.Threading;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
  public class MQNamelistBuilder
  {
    /// <summary>
    /// MQIACF_ALL requests every namelist attribute in one inquiry.
    /// </summary>
    private static Int32[] ALL_ATTRS = new Int32[] {
        MQC.MQIACF_ALL
      };
 
    public static MQNamelist CreateNamelist(Cmdlet parent, String name, MQQueueManager host)
    {

      // These defaults are kept when the response lacks an attribute; for example, a missing names
      // attribute leaves an empty Names array.
      String nlDesc = "";
      DateTime nlAlterationDateTime = DateTime.MinValue;
      MQC.NamelistTypeTypes nlType = MQC.NamelistTypeTypes.None;
      String[] nlNames = new string[0];
      MQC.QueueSharingGroupDispositionTypes nlQSGD = MQC.QueueSharingGroupDispositionTypes.Qmgr;
      MQC.ScopeTypes nlScope = MQC.ScopeTypes.Qmgr ;
      
      //connect to queue
      PCFMessageAgent pcfm = new PCFMessageAgent();
      pcfm.Connect(host.GetConnection(parent)); 
      PCFMessage request =  new PCFMessage(MQC.MQCMD_INQUIRE_NAMELIST);
      request.AddParameter(MQC.MQCA_NAMELIST_NAME, name);
      request.AddParameter(MQC.MQIACF_NAMELIST_ATTRS, ALL_ATTRS);
      PCFMessage[] responses;
      // The agent is disconnected even when Send throws. Any exception from Send, or from the
      // parsing below, reaches the caller.
      try { responses = pcfm.Send(request, true); }
      finally { pcfm.Disconnect(); }
      PCFParameter[] p = responses[0].GetParameters();
      foreach(PCFParameter pm in p)
      {
        switch (pm.Parameter)
        {
          case MQC.MQIA_NAMELIST_TYPE:
            nlType = (MQC.NamelistTypeTypes)pm.GetValue();
            break;
          case MQC.MQCA_NAMELIST_DESC:
            nlDesc = ((String)pm.GetValue()).Trim();
            break;
          case MQC.MQCA_ALTERATION_DATE:
            // Date and time arrive as separate parameters, in either order. Whichever comes first
            // sets the whole value, and the second replaces only its own parts. For example, a
            // date parsed to midnight followed by the time "10.15.30" ends as that date at
            // 10:15:30.
            DateTime nlAlterDate = DateTime.Parse(((String)pm.GetValue()).Trim());
            if (nlAlterationDateTime == DateTime.MinValue)
            {
              nlAlterationDateTime = nlAlterDate;
            }
            else
            {
              nlAlterationDateTime = new DateTime(nlAlterDate.Year, nlAlterDate.Month, nlAlterDate.Day, nlAlterationDateTime.Hour, nlAlterationDateTime.Minute, nlAlterationDateTime.Second, nlAlterationDateTime.Millisecond);
            }
            break;
          case MQC.MQCA_ALTERATION_TIME:
            DateTime nlAlterTime = DateTime.ParseExact(((String)pm.GetValue()).Trim(), "HH.mm.ss", Thread.CurrentThread.CurrentCulture);
            if (nlAlterationDateTime == DateTime.MinValue)
            {
              nlAlterationDateTime = nlAlterTime;
            }
            else
            {
              nlAlterationDateTime = new DateTime(nlAlterationDateTime.Year, nlAlterationDateTime.Month, nlAlterationDateTime.Day, nlAlterTime.Hour, nlAlterTime.Minute, nlAlterTime.Second, nlAlterTime.Millisecond);
            }
            break;
          case MQC.MQCA_NAMES:
            nlNames = (String[])pm.GetValue();
            // Each name is trimmed in place in the returned array.
            for (int c=0; c < nlNames.Length; c++)
            {
              nlNames[c] = nlNames[c].Trim();
            }
            break;
          case MQC.MQIA_QSG_DISP:
            nlQSGD = (MQC.QueueSharingGroupDispositionTypes)pm.GetValue();
            break;
          case MQC.MQCACF_COMMAND_SCOPE:
            nlScope = (MQC.ScopeTypes)pm.GetValue();
            break;
        }
      }
      
      MQNamelist nl;

      // Only z/OS queue managers receive the type, disposition and scope values. On other
      // platforms these are parsed but dropped.
      if (host.Platform == MQC.PlatformTypes.zOS)
      {
        nl = new MQNamelistZ();
        ((MQNamelistZ)nl).QueueSharingGroupDisposition = nlQSGD;
        ((MQNamelistZ)nl).NamelistType = nlType;
        ((MQNamelistZ)nl).Scope = nlScope;
      }
      else
      {
        nl = new MQNamelist();
      }

      nl.QueueManager = host;
      nl.Name = name;
      nl.Description = nlDesc;
      nl.AlterationDateTime = nlAlterationDateTime;
      nl.Names = nlNames;

      return nl;
    }
  }

}
