
namespace com.peldanex.package 
{
	/// <summary>
	/// 回应单笔代收付消息
	/// </summary>
	internal class SingleResponse:Response
	{
		/// <summary>
		/// Adds nothing to Response. It gives single trades a response type of their own.
		/// </summary>
		public SingleResponse(){
		}
	}
}
