/*
 * Passes progress text to an optional receiver and adds a header line first when one is set; with
 * no receiver, Send does nothing.
 */
using System;
using DordaDor.SkillCon;

namespace DomainModel.Logger
{
    public class ProgressSender
    {
        private IProgressReceiver m_Receiver;
        public IProgressReceiver ProgressReceiver
        {
            get { return m_Receiver; }
        }

        public string MessageHeader
        {
            get { return m_MessageHeader; }
            set { m_MessageHeader = value; }
        }
        private string m_MessageHeader = string.Empty;

        public ProgressSender()
        {
        }

        public ProgressSender(IProgressReceiver receiver)
        {
            m_Receiver = receiver;
        }

        public void Send(string message)
        {
            if (m_Receiver == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(MessageHeader))
	        {
                // For example, header "Import" and message "Row 3" reach the receiver as "Import",
                // a newline, then "Row 3"; an empty header leaves the message unchanged.
                message = MessageHeader + System.Environment.NewLine + message;    
            }
            
            m_Receiver.Receive(message);
        }
    }
}
