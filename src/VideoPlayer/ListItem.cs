/*
 * Pairs a display name with a value of any type; ToString returns the name, so list controls show
 * the name.
 */
namespace VideoPlayer
{
	internal class ListItem
	{
		private string name;

		private object value;

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public object Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		public override string ToString()
		{
			return name;
		}

	}
}
