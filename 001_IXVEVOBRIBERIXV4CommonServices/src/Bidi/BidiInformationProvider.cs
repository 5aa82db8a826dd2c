/*
 * Sends a bidirectional query to a printer queue and turns the queue's response event into an
 * awaitable string. GetBidirectionalDataAsync attaches a one-shot handler to the queue's response
 * event, sends the query, and returns a task that the handler completes. ParseResponse passes the
 * response text through when the status is zero. For any other status, MapBidiReasonError turns it
 * into a reason and message, and a BidiException is raised through the exception service; the
 * handler then puts that exception on the task.
 */
using System;
using System.Threading.Tasks;
using System.Xml.Linq;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using PrinterExtensionLibrary;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi
{
	public class BidiInformationProvider : IBidiInformationProvider
	{
		public BidiInformationProvider(IPrinterQueue queue)
		{
			m_queue = queue;
		}

		public Task<string> GetBidirectionalDataAsync(string queryString)
		{
			TaskCompletionSource<string> tcs = new TaskCompletionSource<string>();
			// The handler takes only a response whose Query element names this query, or one that
			// names none, and then removes itself, so each pending query gets its own answer.
			EventHandler<PrinterQueueEventArgs> handler = null;
			handler = (sender, e) =>
			{
				// A null or empty response has no Query element to compare, so it is taken as the
				// answer to this query.
				XElement query = string.IsNullOrEmpty(e.Response) ? null : XDocument.Parse(e.Response).Root.Element("Query");
				if (query != null && (string)query.Attribute("schema") != queryString)
				{
					return;
				}
				m_queue.OnBidiResponseReceived -= handler;
				try
				{
					string bidiString = ParseResponse(e);
					tcs.TrySetResult(bidiString);
				}
				catch (BidiException exc)
				{
					tcs.TrySetException(exc);
				}
			};
			// Subscribing before SendBidiQuery matters because a response raised before the
			// handler is attached would not reach it, and the task would then never complete.
			m_queue.OnBidiResponseReceived += handler;

			m_queue.SendBidiQuery(queryString);

			return tcs.Task;
		}

		private static string ParseResponse(PrinterQueueEventArgs responseArguments)
		{
			if (responseArguments.StatusHResult == (int)HRESULT.S_OK)
			{
				return responseArguments.Response;
			}
			else
			{
				BidiReasonError map = MapBidiReasonError(responseArguments.StatusHResult);

				ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new BidiException(map.ReasonId, map.ReasonMessage));

				// Reached only if TraceAndThrow returns without throwing; the handler would then
				// complete the task with null.
				return null;
			}
		}

		/// <summary>
		/// Any status other than zero lands here, so S_FALSE and S_PT_NO_CONFLICT also become
		/// errors. Unlisted codes fall to the default case; a status of 5 gives Undefined with the
		/// message "Undefined status: 5", since the int is printed in decimal.
		/// </summary>
		private static BidiReasonError MapBidiReasonError(int result)
		{
			switch ((HRESULT)result)
			{
				case HRESULT.E_INVALID_DATA:
					return new BidiReasonError(BidiReasonValue.Others, "Invalid data");

				case HRESULT.E_INVALIDARG:
					return new BidiReasonError(BidiReasonValue.Others, "Invalid Arguments");

				case HRESULT.E_OUTOFMEMORY:
					return new BidiReasonError(BidiReasonValue.Others, "Out of Memory");

				case HRESULT.ERROR_NOT_FOUND:
					return new BidiReasonError(BidiReasonValue.Undefined, "Error not found");

				case HRESULT.E_REQUEST_NOT_SUPPORTED:
					return new BidiReasonError(BidiReasonValue.RequestNotSupported, "Request not supported (using a local port?)");

				case HRESULT.S_FALSE:
					return new BidiReasonError(BidiReasonValue.Others, "False");

				case HRESULT.S_PT_NO_CONFLICT:
					return new BidiReasonError(BidiReasonValue.Others, "PT No Conflict");

				default:
					return new BidiReasonError(BidiReasonValue.Undefined, "Undefined status: " + result);
			}
		}

		/// <summary>
		/// Values are compared with PrinterQueueEventArgs.StatusHResult. The unchecked casts let
		/// codes with the high bit set fit in an int as negative numbers.
		/// </summary>
		private enum HRESULT
		{
			S_OK = 0,
			S_FALSE = 0x00000001,
			S_PT_NO_CONFLICT = 0x00040001,
			E_INVALID_DATA = unchecked((int)0x8007000D),
			E_INVALIDARG = unchecked((int)0x80070057),
			E_OUTOFMEMORY = unchecked((int)0x8007000E),
			ERROR_NOT_FOUND = unchecked((int)0x80070490),
			E_REQUEST_NOT_SUPPORTED = unchecked((int)0x80070032)
		} ;

		/// <summary>
		/// Concurrent calls share this queue, and each call adds its own handler to it.
		/// </summary>
		private readonly IPrinterQueue m_queue;
	}
}
