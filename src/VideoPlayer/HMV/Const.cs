/*
 * Holds shared strings; FormSearch parses each header's start time with DateTimeFormat.
 */
using System;

using System.Runtime.Serialization;

namespace VideoPlayer.HMV
{
	[Serializable]
	public class Const
	{
		public static readonly string HM_MAGIC_NUM			= "brinorex communication";
		public static readonly string DateTimeFormat			= "yyyy-MM-dd HH:mm:ss";
	}
}
