/*
 * Both static helpers always throw a new CurrentException that pairs one fixed message with the
 * caught exception. Because they are void, the compiler still wants a return or throw after a call
 * wherever a value is due.
 */
using System;

namespace DentalLibrary.currentException
{
	/// <summary>
	/// 数据库操作异常：说明是连接失败还是查询出错，原来的异常放在 InnerException 里。
	/// </summary>
	public class CurrentException : Exception
	{
		public static readonly String CAN_NOT_CREATE_CONNECTION = "连接数据库失败";

		public static readonly String SELECT_ERROR = "查询出错";

		public CurrentException(String message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// 连接数据库失败
		/// </summary>
		public static void throwsCanNotCreateConnectionException(Exception e)
		{
			throw new CurrentException(CAN_NOT_CREATE_CONNECTION, e);
		}

		/// <summary>
		/// 查询出错异常
		/// </summary>
		public static void throwsSelectException(Exception e)
		{
			throw new CurrentException(SELECT_ERROR, e);
		}
	}
}
