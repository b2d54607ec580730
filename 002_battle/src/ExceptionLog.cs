/*
 * Builds an exception report as a pipe-separated line wrapped in JSON. init collects device,
 * version, SDK and account values into the string properties, and setReason adds the operation
 * type and reason. getLogValue then turns the properties into a name-to-value map, fills the
 * template with it, and wraps the result in a one-element JSON array holding headers and body.
 * Until init and setReason run, the properties they set stay null.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;
using LitJson;

public class ExceptionLog: LogInterface
	{
		/// <summary>
		/// Body layout handed to ParseLogTemplate together with the property map; some names, such
		/// as printTime and zoneId, appear twice.
		/// </summary>
		const string template = "printTime|core_client|zoneId|printTime|exception|zoneId|regChannelId_uid|accountId|subChannelId|subChannelId|5||phoneOp|netType|phoneType|clientVersion|clientIp|imei|imac|sdkVersion|sdk_id|||optype||"
												+ "1"
												+ "|reason|adLinkId";
		public string printTime { get; set; }

		public string regChannelId_uid { get; set; }

		public string accountId { get; set; }

		public string subChannelId { get; set; }

		public string phoneOp { get; set; }

		public string netType { get; set; }

		public string phoneType { get; set; }

		public string clientVersion { get; set; }

		public string clientIp { get; set; }

		public string imei { get; set; }

		public string imac { get; set; }

		public string sdkVersion { get; set; }

		public string sdk_id { get; set; }

		public string optype { get; set; }

		public string reason { get; set; }

		public string adLinkId { get; set; }

		public string zoneId { get; set;}

		public void init()
			{
			PhoneInfoObject phoneInfoObject = LogService.getPhoneInfo();
			imei = LogService.parseString(phoneInfoObject.Imei);
			clientIp = LogService.parseString(phoneInfoObject.Ip);
			imac = LogService.parseString(phoneInfoObject.Mac);
			phoneOp = LogService.parseString(phoneInfoObject.Carrier);

			phoneType = LogService.parseString(phoneInfoObject.DeviceModel);
			netType = LogService.parseString(phoneInfoObject.NetType);
			zoneId = "0";

			clientVersion = ResourceUpdateManager.Instance.GetVersionInfo();
			SDKMgr sdkm = SDKMgr.GetInstance();
			// Without an account id, both accountId and regChannelId_uid are empty. Otherwise
			// regChannelId_uid joins the SDK channel id and the account id with an underscore,
			// e.g. channel 12 and account 3456 give 12_3456.
			if(!StringUtils.isEmpty(NSGameData.GameData.AccountId))
				{
					accountId = NSGameData.GameData.AccountId;
					regChannelId_uid = sdkm.ChannelId + "_" + accountId;
				}else{
					accountId = string.Empty;
					regChannelId_uid = string.Empty;
				}

			sdkVersion = LogService.parseString(sdkm.Version);
			sdk_id = LogService.parseString(sdkm.AppId);
			subChannelId = sdkm.SubChannelId.ToString();

			//默认设置为空，预留广告链路id字段
			adLinkId = string.Empty;
			// The timestamp is taken once here, so a later getLogValue reports when init ran, not
			// when the log was built.
			printTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			}

		public void setReason(string optype, string reason)
			{
			this.optype = optype;
			// The reason gets a "reason:" prefix, e.g. setReason(x, "timeout") stores
			// "reason:timeout".
			this.reason = "reason:" + reason;
			}

		public string getLogValue()
			{
			Dictionary<string, string> tempData = ParseClassValue<ExceptionLog>.Instance.ParseObjectValue<ExceptionLog>(this);
			string body = ParseClassValue<ExceptionLog>.Instance.ParseLogTemplate(template, tempData);

			JsonData httpgate = new JsonData();
			JsonData headers = new JsonData();
			headers["versions"] = ResourceUpdateManager.Instance.GetVersionInfo();
			headers["project"] = "dzfs";

			httpgate["headers"] = headers;
			httpgate["body"] = body;

			JsonData[] bodyArray = new JsonData[1];
			bodyArray.SetValue(httpgate, 0);
			string logString = JsonMapper.ToJson(bodyArray);
			Debug.Log("ModelFirstLogoLog:" + logString);
			return logString;
			}
	}
