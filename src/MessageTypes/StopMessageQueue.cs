/*
 * A serializable queue message built with the Stop priority that reports its runtime class name as
 * its type name.
 */
using System;
using DordaDor.Core;
using DordaDor.Core.MessageQueue;

namespace DomainModel.MessageTypes
{
	[Serializable]
	public class StopMessageQueue : BaseMessage
	{
		public StopMessageQueue(string userName, DateTime timeStamp)
			: base(userName, timeStamp, MessagePriority.Stop)
		{
		}

		public override string GetTypeName()
		{
			return GetType().Name;
		}
	}
}
