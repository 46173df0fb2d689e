/*
 * Logging sink with three levels: plain, warning and error messages.
 */
namespace CSLE
{
	public interface ICLS_Logger
	{
		void Log(string str);
		void Log_Warn(string str);
		void Log_Error(string str);
	}
}
