/*
 * Implements the native plugin for desktop by writing log lines to a UTF-8 file that LogFile
 * opens. Memory queries return 0, and location calls keep the base defaults.
 */
using System.IO;
using System.Text;
namespace DRAROTEC
{
    /// <summary>
    /// ネイティブ機能を操作する為のプラグイン実装（デスクトップ版）
    /// </summary>
    public class SysNativePluginDesktop : SysNativePluginBase
    {
        public override int TotalMemory()
        {
            return 0;
        }

        public override int FreeMemory()
        {
            return 0;
        }

        public override int UseMemory()
        {
            return 0;
        }

        public override void Log(string log)
        {
            // ログファイルチェック
            if (streamWriter_ == null)
            {
                return;
            }

            // ログファイル出力
            streamWriter_.WriteLine(log);
            // Flushing after each line puts the text on disk at once, so the lines written so far
            // are kept even if Dispose never runs.
            streamWriter_.Flush();
        }

        public override void LogFile(string filename)
        {
            // 2重に出力ファイルを開く事はしない。
            if (streamWriter_ != null)
            {
                // A later call with a different filename is ignored until Dispose closes the
                // current file. The file is opened with append set to false, so an existing file
                // of that name is overwritten.
                return;
            }

            // ログを出力するファイルを開く。
            this.streamWriter_ = new System.IO.StreamWriter(filename, false, Encoding.UTF8);
        }

        public override void Dispose()
        {
            // ログファイルの切断
            if (streamWriter_ != null)
            {
                streamWriter_.Close();
                streamWriter_ = null;
            }
        }

        // プライベートパート //
        private StreamWriter streamWriter_;
    }
}
