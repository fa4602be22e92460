using System.Collections.Generic;

namespace PlayFab.Internal
{
	///<summary>
	/// Base class for all API models.  
	///</summary>
	public abstract class PlayFabModelBase
	{
		/// <summary>
		/// Each model fills its own fields from a parsed key-to-value dictionary.
		/// </summary>
		public abstract void Deserialize(Dictionary<string, object> json);
	}
}
