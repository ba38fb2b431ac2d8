/*
 * Sends text messages through an HTTP XML endpoint and e-mail through SMTP, reporting the outcome
 * instead of throwing. The SMS path builds an XML request from the settings, posts it
 * synchronously, converts the XML reply to JSON and maps it onto a status code. The mail path
 * sends an HTML message over SSL and returns only success or failure.
 */
using ManagementDataAccess.OtherModels;
using Newtonsoft.Json;
using System;
using System.Net.Mail;
using System.Net.Http;
using System.Security;
using System.Xml;

namespace ManagementOperation.Providers
{
	#region SMS Model
	/// <summary>
	/// Binds to the JSON made from the reply, so the reply's root element must be named result.
	/// </summary>
	public class TelsamResult
	{
		public TelsamResultRoot result { get; set; }
	}
	public class TelsamResultRoot
	{
		public string status { get; set; }
		public string error_code { get; set; }
		public string error_description { get; set; }
	}
	#endregion

	/// <summary>
	/// StatusCode is 0 when the reply status is "OK", 2 for any other reply status, and 1 when an
	/// exception was caught.
	/// </summary>
	public class SenderResult
	{
		//🔹 Properties
		public int StatusCode { get; set; }
		public string ErrorCode { get; set; }
		public string ErrorMessage { get; set; }
	}

	public static class SenderProvider
	{
		//--- Send SMS
		public static SenderResult SendSms(string receiver, string messageString, SMSSettings smsSettings)
		{
			try
			{
				using (HttpClient httpClient = new HttpClient(new HttpClientHandler()))
				{
					//--- Request Content
					string xmlString = "<?xml version=\"1.0\"?><SMS><authentication>";
					// Values are escaped with SecurityElement.Escape so characters such as & or <
					// cannot break the request XML.
					xmlString += "<username>" + SecurityElement.Escape(smsSettings.Username) + "</username>";
					xmlString += "<password>" + SecurityElement.Escape(smsSettings.Password) + "</password>";
					xmlString += "</authentication><message><originator>" + SecurityElement.Escape(smsSettings.Originator) + "</originator>" +
						"<text>" + SecurityElement.Escape(messageString) + "</text><unicode></unicode> <international></international>" +
						"<canceltext></canceltext></message>";
					xmlString += "<receivers>";
					// Only the last 10 characters are sent, so "+901234567890" becomes
					// "1234567890"; a receiver shorter than 10 characters makes Substring throw,
					// which ends as StatusCode 1.
					xmlString += "<receiver>" + receiver.Substring(receiver.Length - 10) + "</receiver>";
					xmlString += "</receivers>";
					xmlString += "</SMS>";

					using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, "http://websms.telsam.com.tr/xmlapi/sendsms"))
					{
						request.Content = new StringContent(xmlString);
						// Blocks on the async calls to stay synchronous, and the HTTP status code
						// is not checked.
						string strReply = httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead).GetAwaiter().GetResult().Content.ReadAsStringAsync().GetAwaiter().GetResult();

						XmlDocument xml = new XmlDocument();
						xml.LoadXml(strReply);

						// Index 1 takes the root element when the reply starts with an XML
						// declaration.
						TelsamResult telsamResult = JsonConvert.DeserializeObject<TelsamResult>(JsonConvert.SerializeXmlNode(xml.ChildNodes[1]));
						return new SenderResult()
						{
							StatusCode = telsamResult.result.status == "OK" ? 0 : 2,
							ErrorCode = telsamResult.result.error_code,
							ErrorMessage = telsamResult.result.error_description
						};
					}
				}
			}
			catch (Exception ex)
			{
				// Malformed or unexpected replies end here too, reported with the exception's
				// source and message.
				return new SenderResult()
				{
					StatusCode = 1,
					ErrorCode = ex.Source != null ? ex.Source : "",
					ErrorMessage = ex.Message != null ? ex.Message : ""
				};
			}
		}

		// Send Mail
		public static bool SendMail(string receiver, string subject, string messageString, MailSettings mailSettings, string receiverCC = null)
		{
			try
			{
				// Port 587 is used when the settings leave it null.
				SmtpClient smtpClient = new SmtpClient(mailSettings.Smtp, mailSettings.Port ?? 587);
				using (smtpClient)
				{
					MailMessage mailMessage = new MailMessage
					{
						From = new MailAddress(mailSettings.Username),
						Subject = subject,
						IsBodyHtml = true,
						Body = messageString
					};
					mailMessage.To.Add(receiver);
					if (receiverCC != null)
					{
						mailMessage.CC.Add(receiverCC);
					}
					smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
					smtpClient.UseDefaultCredentials = false;
					smtpClient.EnableSsl = true;
					smtpClient.Timeout = 2097152;
					smtpClient.Credentials = new System.Net.NetworkCredential(mailSettings.Username, mailSettings.Password);
					smtpClient.Send(mailMessage);
				}
				// Any exception while building or sending the message yields false, with no
				// detail.
				return true;
			}
			catch
			{
				return false;
			}
		}

	}
}
