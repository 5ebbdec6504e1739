/*
 * Builds user-facing error text from an exception chain: GetAllMessages walks the InnerException
 * links and joins their messages with blank lines, and ThrowWrapMessage appends that text to a
 * caller message and rethrows, keeping the original exception as inner.
 */
using System;
using CalveRio.EPIBuilder;

namespace EPIUtils
{
	internal static class ErrorUtils
	{
		// Appends inner exceptions to the error and throws
		public static void ThrowWrapMessage(String stMessage, Exception exInner)
		{
			String stAll = GetAllMessages(exInner);

			if (String.IsNullOrEmpty(stMessage))
			{
				stMessage = stAll;
			}
			else if (!String.IsNullOrEmpty(stAll))
			{
				stMessage += "\n\n" + stAll;
			}
			throw new Exception(stMessage, exInner);
		}

		// Returns all error messages in the inner exceptions
		public static String GetAllMessages(Exception ex)
		{
			String stMessage = null;

			for (Exception exCurr = ex; exCurr != null; exCurr = exCurr.InnerException)
			{
				// Reflection wrappers are skipped and empty messages dropped, so a chain with
				// nothing left yields null and the caller message then stands alone.
				if (!(exCurr is System.Reflection.TargetInvocationException)
					&& !String.IsNullOrEmpty(exCurr.Message))
				{
					if (stMessage == null)
					{
						stMessage = exCurr.Message;
					}
					else
					{
						stMessage += "\n\n" + exCurr.Message;
					}
				}
			}
			return stMessage;
		}
	}
}
