namespace VideoPlayer.HMV
{
	/// <summary>
	/// Record type in .hmv file headers. A file may hold values other than these.
	/// </summary>
	public enum RecordType
	{
		VIDEO_RECORD_TYPE_HAND,
		VIDEO_RECORD_TYPE_TIMER,
		VIDEO_RECORD_TYPE_ALARM,
		VIDEO_RECORD_TYPE_MASK
	}
}
