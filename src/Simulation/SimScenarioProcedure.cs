/*
 * Base for scenario commands. The executer passes every line to Procedure, and a returned request
 * makes it wait. The default ignores the line and returns null.
 */
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// シナリオコマンド処理の基底クラス(各クラスはプロシージャと呼ぶ)
	/// 
	/// シナリオの文字列部分は引数で来るので各プロシージャ内で文字列を切り分けて各コマンドで処理をしている
	/// </summary>
	public class SimScenarioProcedure : SysCommandExecuter
	{
		private SimScenarioExecuter	executer_;
		public SimScenarioExecuter	executer	{ get { return executer_; } }

		public SimScenarioProcedure(SimScenarioExecuter executer)
		{
			executer_ = executer;
		}
		
		public virtual SysCommandRequest Procedure(string[] line) { return null; }
	}
}
