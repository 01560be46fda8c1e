/*
 * Implements New-WMQMessage, which writes one new MQMessage per pipeline record, optionally filled
 * with text.
 */
using System.Management.Automation;
using System;
using IBM.WMQ;

namespace WebSphereMQ
{
  [Cmdlet(VerbsCommon.New, "WMQMessage")]
  public class NewWMQMessage : PSCmdlet
  {
    [Parameter()]
    public string[] StringData
    {
      get { return messagestrdata; }
      set { messagestrdata = value; }
    }
    private string[] messagestrdata = new string[0];

    protected override void ProcessRecord()
    {
      MQMessage m = new MQMessage();
      if (messagestrdata.Length > 0)
      {
        // The string format name is blank-padded to eight characters. The strings are written back
        // to back with no separator.
        m.Format = "MQSTR   ";
        foreach (String s in messagestrdata)
        {
          m.WriteString(s);
        }
      }
      WriteObject(m);
    }
  }
}
