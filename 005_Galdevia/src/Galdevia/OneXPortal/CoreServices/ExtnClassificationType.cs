namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names the extension classifications 0 through 7, with mStandardTelephone at 0.
/// </summary>
public enum ExtnClassificationType
{
	mStandardTelephone,
	mPagingSpeaker,
	mQuietHeadset,
	mIVRPort,
	mDoorPhone1,
	mDoorPhone2,
	mFaxMachine,
	mMOHSource
}
