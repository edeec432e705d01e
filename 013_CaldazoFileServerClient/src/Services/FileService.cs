/*
 * Wraps a set of "ws/" endpoints of a file server in typed methods, each building a relative URL
 * or an ExpandoObject of fields and handing it to the inherited Channel, which carries out the
 * request and returns the typed reply. Uploads stream a local file opened read-only. Append turns
 * the 432 and 433 status codes into specific exceptions. Downloads land in a temporary file that
 * is deleted when the returned stream is closed.
 */
using System;
using System.Dynamic;
using System.IO;
using System.Net;
using System.Web;
using Caldazo.FileServer.Client.Net.Models;
using Caldazo.FileServer.Client.Services.Exceptions;

namespace Caldazo.FileServer.Client.Services
{
	public class FileService : ServiceBase
	{
		public FileHistoryModel GetHistory(long fileId)
		{
			var result = Channel.Get<FileHistoryModel>(String.Format("ws/history/{0}", fileId));

			// Marks may be absent; when present, each timestamp is converted to local time in
			// place before the model is returned.
			if (result.Marks != null)
				foreach (var mark in result.Marks)
					mark.DateTime = mark.DateTime.ToLocalTime();

			return result;
		}

		public long? GetFileId(string filename)
		{
			// The filename is URL-encoded so spaces, & or / in it cannot break the query string; a
			// null reply yields a null id rather than an exception.
			var result = Channel.Get<FileInfoModel>(String.Format("ws/fileinfo?path={0}", HttpUtility.UrlEncode(filename)));

			if (result == null)
				return null;

			return result.FileId;
		}

		public FileInfoModel GetFileInfo(string filename)
		{
			return Channel.Get<FileInfoModel>(String.Format("ws/fileinfo?path={0}", HttpUtility.UrlEncode(filename)));
		}

		public FileInfoModel Append(string providerNs, string path, string sourceFilename, bool withAutoFreeSpace, Action<long, long> actionProgress = null)
		{
			var sourceFileInfo = new FileInfo(sourceFilename);

			dynamic props = new ExpandoObject();
			props.provider = providerNs;
			// The server path is the target folder plus the local file's name, e.g. "docs" and
			// "C:\a\report.txt" give "docs/report.txt".
			props.path = path + "/" + sourceFileInfo.Name;
			props.autoFree = withAutoFreeSpace;

			using (var sourceStream = new FileStream(sourceFilename, FileMode.Open, FileAccess.Read))
			{
				try
				{
					return Channel.Upload<FileInfoModel>("ws/append", props, sourceFileInfo.Name, sourceStream, actionProgress);
				}
				catch (WebException ex)
				{
					// Response is null when no HTTP reply arrived; that case and any status other
					// than 432 or 433 end in an InvalidOperationException carrying only the
					// message.
					var response = (HttpWebResponse)ex.Response;

					if (response != null)
						switch ((int) response.StatusCode)
						{
							case 432:
								throw new DiskOverflowException();
							case 433:
								throw new NotLoggedInException();
						}
					throw new InvalidOperationException(ex.Message);
				}
			}
		}

		public FileInfoModel Upload(string providerNs, string path, string sourceFilename)
		{
			var sourceFileInfo = new FileInfo(sourceFilename);

			dynamic props = new ExpandoObject();
			props.provider = providerNs;
			props.path = path + "/" + sourceFileInfo.Name;

			using (var sourceStream = new FileStream(sourceFilename, FileMode.Open, FileAccess.Read))
			{
				return Channel.Upload<FileInfoModel>("ws/upload", props, sourceFileInfo.Name, sourceStream);
			}
		}

		public Stream DownloadFileRef(long fileRefId, Action<long, long> actionProgress = null)
		{
			// The temporary file goes in the application's base directory, named by the current
			// tick count in hex.
			var filename = String.Format("{0}_TMP_{1}.tmp", AppDomain.CurrentDomain.BaseDirectory, DateTime.Now.Ticks.ToString("x"));

			Channel.DownloadToFile(String.Format("ws/downloadfileref/{0}", fileRefId), filename, actionProgress);

			// DeleteOnClose removes the temporary file once the caller disposes the stream, and
			// FileShare.None keeps other handles off it meanwhile; the caller owns the stream.
			return new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.None, 4096, FileOptions.DeleteOnClose);
		}

		public LoginResultsModel Login(string email, string password)
		{
			dynamic props = new ExpandoObject();
			props.email = email;
			props.password = password;
			props.update = true;

			return Channel.Post<LoginResultsModel>("ws/login", props);
		}

		public CreateUserResultsModel CreateUser(string email, string password)
		{
			dynamic props = new ExpandoObject();
			props.email = email;
			props.password = password;

			return Channel.Post<CreateUserResultsModel>("ws/createuser", props);
		}
	}
}
