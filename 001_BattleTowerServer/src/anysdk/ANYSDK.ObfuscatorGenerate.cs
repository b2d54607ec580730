using System.Linq;

namespace anysdk
{
	// ===========================================================
	// Enums
	// ===========================================================	

	public enum CustomResultCode {
		/// <summary>
		/// Custom results have no ordinary codes, only the extension base 80000.
		/// </summary>
		kCustomExtension = 80000,
	};

	/// <summary>
	/// Ordinary pay results run from 0 to 8. kPayExtension = 30000 starts a separate block far
	/// above them, so the two ranges never overlap.
	/// </summary>
	public enum PayResultCode {
		kPaySuccess = 0,
		kPayFail = 1,
		kPayCancel = 2,
		kPayNetworkError = 3,
		kPayProductionInforIncomplete = 4,
		kPayInitSuccess = 5,
		kPayInitFail = 6,
		kPayNowPaying = 7,
		kPayRechargeSuccess = 8,
		kPayExtension = 30000,
	};

	/// <summary>
	/// These codes sit just past the pay extension base: 31000 and 31001 are 1000 and 1001 above
	/// kPayExtension.
	/// </summary>
	public enum RequestResultCode {
		kRequestSuccess = 31000,
		kRequestFail = 31001,
	};

	/// <summary>
	/// Values are explicit, so reordering members does not change what an int cast yields. MALE = 0
	/// is also default(AccountGender).
	/// </summary>
	public enum AccountGender {
		MALE = 0,
		FEMALE = 1,
		UNKNOWN = 2,
	};

	/// <summary>
	/// LOGIN = 0 is default(AccountOperate), so an unset operation reads as LOGIN.
	/// </summary>
	public enum AccountOperate {
		LOGIN = 0,
		LOGOUT = 1,
		REGISTER = 2,
	};

	/// <summary>
	/// ANONYMOUS = 0 is default(AccountType), so an unset type reads as anonymous.
	/// </summary>
	public enum AccountType {			
		ANONYMOUS = 0,					
		REGISTED = 1,													
		SINA_WEIBO = 2,				
		TENCENT_WEIBO = 3,			
		QQ = 4,								
		ND91 = 5,							
	};

	/// <summary>
	/// kPosCenter = 0 is default(AdsPos). The six edge positions take 1 to 6.
	/// </summary>
	public enum AdsPos
	{
		kPosCenter = 0,
		kPosTop = 1,
		kPosTopLeft = 2,
		kPosTopRight = 3,
		kPosBottom = 4,
		kPosBottomLeft = 5,
		kPosBottomRight = 6
	};

	/// <summary>
	/// AD_TYPE_BANNER = 0 is default(AdsType), so an unset type reads as a banner.
	/// </summary>
	public enum AdsType
	{
		AD_TYPE_BANNER = 0,
		AD_TYPE_FULLSCREEN = 1,
		AD_TYPE_MOREAPP = 2,
		AD_TYPE_OFFERWALL = 3,
		AD_TYPE_REWARDEDVIDEO = 4,
		AD_TYPE_NATIVEEXPRESS = 5,
		AD_TYPE_NATIVEADVANCED = 6
	};

    /// <summary>
    /// Ordinary ad results run from 0 to 10, and kAdsExtension = 40000 starts a separate block.
    /// </summary>
    public enum AdsResultCode {
		kAdsReceived = 0,
		kAdsShown	 = 1,
		kAdsDismissed = 2,
		kPointsSpendSucceed = 3,
		kPointsSpendFailed	= 4,
		kNetworkError = 5,
		kUnknownError = 6,
		kOfferWallOnPointsChanged = 7,
		kRewardedVideoWithReward = 8,
		kInAppPurchaseFinished = 9,
		kAdsClicked = 10,

		kAdsExtension = 40000,
	};

	/// <summary>
	/// There is one ordinary push code, 0. The value 60000 marks the push extension block.
	/// </summary>
	public enum PushActionResultCode {
		kPushReceiveMessage = 0,

		kPushExtensionCode = 60000,
	};

	/// <summary>
	/// Recording results run from 0 to 9. kRECExtension = 90000 keeps its block clear of them.
	/// </summary>
	public enum RECResultCode {
        kRECInitSuccess = 0,
        kRECInitFail = 1,
        kRECStartRecording = 2,
        kRECStopRecording = 3,
        kRECPauseRecording = 4,
        kRECResumeRecording = 5,
        kRECEnterSDKPage = 6,
        kRECQuitSDKPage = 7,
        kRECShareSuccess = 8,
        kRECShareFail = 9,

		kRECExtension = 90000,
	};

	/// <summary>
	/// Share results run from 0 to 3 with an extension base of 10000. These numbers differ from
	/// cn.sharesdk.unity3d.ResponseState, where Success is 1, not 0.
	/// </summary>
	public enum ShareResultCode {
		kShareSuccess = 0,
		kShareFail = 1,
		kShareCancel = 2,
		kShareNetworkError = 3,

		kShareExtension = 10000,
	};

	/** Present the possiable result code that social api result */
	public enum SocialRetCode 
	{
	    /** The score is submited success */
		kScoreSubmitSucceed = 1,
		/** The score is submited fail */
		kScoreSubmitfail	= 2,
		/** The achievement is unlocked success */
		kAchUnlockSucceed	= 3,
		/** Unlocking achievement fail */
		kAchUnlockFail		= 4,
		/** The signIn process of game sns api is success */
		kSocialSignInSucceed = 5,
		/** The signIn process of game sns api is failed */
		kSocialSignInFail   = 6,
		/** The signOut process of game sns api is success */
		kSocialSignOutSucceed = 7,
		/** The signOut process of game sns api is failed */
		kSocialSignOutFail   = 8,
		/** Result code to identify that the user info fetched from game sns backend */
		kSocialGetGameFriends = 9,

		/// <summary>
		/// Social codes start at 1, so 0 is not a named result. The value 20000 is this service's
		/// extension block.
		/// </summary>
		kSocialExtensionCode = 20000
	};

	/// <summary>
	/// Values start at 1, so default(ToolBarPlace), which is 0, names no place. Odd values are left
	/// positions and even values are right, one pair per row.
	/// </summary>
	public enum ToolBarPlace 
	{
		kToolBarTopLeft = 1,
		kToolBarTopRight = 2,
		
		kToolBarMidLeft = 3,
		kToolBarMidRight = 4,
		
		kToolBarBottomLeft = 5,
		kToolBarBottomRight = 6
	};

	// ===========================================================
	// Datas
	// ===========================================================
	public enum TaskType {
		/// <summary>
		/// No values are given, so members count from 0 in declaration order (GUIDE_LINE = 0
		/// through OTHER = 5). Inserting or reordering a member shifts every later value.
		/// </summary>
		GUIDE_LINE,
		MAIN_LINE,
		BRANCH_LINE,
		DAILY,
		ACTIVITY,
		OTHER
	};
}
