/*
 * Runs a parsed scenario line by line as a phased command, handing each line to every registered
 * SimScenarioProcedure and keeping any request one returns as the current wait. Lines are token
 * arrays from SimScenarioParser: the first token is a label or keyword, and it is empty on rows
 * whose second token is the speaker and sixth the balloon type. Phase 100 steps through lines,
 * phase 300 carries out a skip, and phase 200 queues cmdClose. cmdClose hides the talk parts and
 * can restore the BGM recorded at start, so talk must be set before it runs.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
	public class SimScenarioExecuter : SysCommandExecuter
	{
		private SimScenarioData				scenario_;
		/// <summary>
		/// Starts at -1 so that the first increment in cmdExecute reaches row 0.
		/// </summary>
		private int							line_;
		private List<SimScenarioProcedure>	procs_ = new List<SimScenarioProcedure>();

		private SimCtrlTalk					talk_;
		private string						bgmCueName_;

		public	bool						pressSkip			{ get; set; }
		/// <summary>
		/// Set by Skipto when it stops at a line, so that pressSkip is raised again once that
		/// line's wait finishes and skipping carries on.
		/// </summary>
		private bool						nextSkip			{ get; set; }
		public	bool						skipFunc			{ get; set; }
		public	bool						skipEnable			{ get; set; }
		public	bool						bgmDontRestore		{ get; set; }
		public	bool						endScenario			{ get; set; }
		private SysCommandRequest			waitReq				= null;

		public SimScenarioExecuter()
		{
			skipEnable		= true;
			bgmDontRestore	= true;
			nextSkip		= false;
			skipFunc		= false;
			waitReq			= null;
		}
		
		public SimCtrlTalk talk
		{
			get { return talk_; }
			set { talk_ = value; }
		}
		
		// ------------------------------------------------
		/// <summary>
		/// 現在セリフ中に、次のセリフが続くか調べる.
		/// </summary>
		/// <returns>
		/// 次にセリフが続かなければ true
		/// </returns>
		// ------------------------------------------------
		public bool isLastMessage()
		{
			// Scans the rows after the current one. An End row or a speaker row whose balloon type
			// parses to None means the talk ends; a row with a speaker but no balloon type, or a
			// type that fails to parse, means more talk follows. Other rows are passed over. For
			// example, a next row ["","A","","","","None"] returns true.
			for(int ii = line_ + 1; ii < scenario_.lines.Length; ++ii)
			{
				string[] tokens = scenario_.lines[ii];
				if(1 <= tokens.Length && tokens[0] == "End") return true;
				if(6 <= tokens.Length && tokens[0].IsNullOrEmpty()) {
					string speaker	 = tokens[1];
					string balloon_s = tokens[5];
					if(balloon_s.IsNullOrEmpty()) {
						if(false == speaker.IsNullOrEmpty()) return false;
						continue;
					}
					SimTalkBalloonType type;
					try {
						type = (SimTalkBalloonType)Enum.Parse(typeof(SimTalkBalloonType), balloon_s);
					} catch(System.Exception) {
						return false;
					}
					return (type == SimTalkBalloonType.None);
				}
			}
			return true;
		}
		
		// ------------------------------------------------
		/// <summary>
		///現在のシナリオ番号を返す
		///シナリオ終了時はシナリオの行数が返る
		/// </summary>
		/// <returns></returns>
		// ------------------------------------------------
		public int nowScenarioNumber()
		{
			// Returns the index of the first later row that has an empty first token and a
			// speaker, or the row count when there is none.
			for(int ii = line_ + 1; ii < scenario_.lines.Length; ++ii) {
				string[] tokens = scenario_.lines[ii];
				if(2 <= tokens.Length && tokens[0].IsNullOrEmpty() && !tokens[1].IsNullOrEmpty()) return ii;
			}
			return scenario_.lines.Length;
		}

		protected override void OnDestroy()
		{
			foreach(var proc in procs_) {
				proc.Destroy();
			}

			base.OnDestroy();
		}

		public void AddProcedure(SimScenarioProcedure proc)
		{
			procs_.Add(proc);
		}

		/// <summary>
		/// Matches the label against the whole first token, searching from the top. The label row
		/// itself is not run, because cmdExecute increments line_ before reading. When no row
		/// matches, line_ is left unchanged.
		/// </summary>
		public void Goto(string label)
		{
			for(int ii = 0; ii < scenario_.lines.Length; ++ii)
			{
				string[] tokens = scenario_.lines[ii];
				if(1 <= tokens.Length && tokens[0] == label) {
					line_ = ii;
					return;
				}
			}
			SysDebug.LogError("Label'{0}' not found", label);
		}

		/// <summary>
		/// From the row after the current one, a "*Skipto" row ends the skip and clears skipFunc.
		/// Otherwise, unless skipFunc is set, the first row with a non-empty first token stops the
		/// scan one row early, so that row runs next and nextSkip resumes the skip after its wait.
		/// Reaching the last row ends the scenario.
		/// </summary>
		private void Skipto()
		{
			pressSkip = false;
			nextSkip  = false;
			for(int ii = line_ + 1; ii < scenario_.lines.Length; ++ii)
			{
				string [] tokens = scenario_.lines[ii];
				if(1 <= tokens.Length) {
					if(tokens[0] == "*Skipto") {
						pressSkip	= false;
						line_		= ii;
						nextSkip	= false;
						skipFunc	= false;
						return;
					}
					if(tokens[0] != string.Empty && skipFunc == false) {
						line_		= ii - 1;
						nextSkip	= true;
						return;
					}
				}
			}
			endScenario = true;
			skipFunc	= false;
		}

		public void cmdExecute()
		{
			switch(phase)
			{
			case 0:
				line_ = -1;
				// The parser splits this argument directly, so it must hold the scenario text
				// itself.
				string path = (string)args[0];
				scenario_ = SimScenarioParser.Parse(path);
				// Recorded here so that cmdClose can restore the BGM that was playing before the
				// scenario.
				bgmCueName_ = SysAudioPlayer.GetBGMCueName();
				phase = 100;
				break;
			// Phases 100, 200 and 300 continue below. Phase 201 is reached after cmdClose is
			// queued, and it finishes the command on the next call.
			case 100:
			case 200:
			case 300:
				break;
			case 201:
				Done();
				return;
			default:
				return;
			}

			while(phase == 100)
			{
				if(endScenario) {
					phase = 200;
					break;
				}
				if(pressSkip && skipEnable) {
					phase = 300;
					break;
				}
				// A finished wait is dropped here, and a pending nextSkip turns back into
				// pressSkip for the next pass.
				if(waitReq != null && waitReq.isDone) {
					waitReq = null;
					if(nextSkip) pressSkip = true;
				}

				line_++;
				if(scenario_.lines.Length <= line_) {
					phase = 200;
					break;
				}

				string[] tokens = scenario_.lines[line_];
				// Empty rows and rows starting with '*', such as labels and *Skipto, are passed
				// over within the same call.
				if(tokens.Length == 0) continue;
				if(1 <= tokens[0].Length && tokens[0][0] == '*') continue;

				// Every procedure sees the line, but if more than one returns a request only the
				// last one is kept. The method then returns, so each call runs at most one line.
				foreach(var proc in procs_) {
					var req = proc.Procedure(tokens);
					if(req != null) waitReq = this.WaitRequest(req);
				}
				return;
			}

			if(phase == 300) {
				Skipto();
				phase = 100;
				return;
			}

			// Only phase 200 reaches this point, because phase 300 returns above. It queues the
			// close and moves on to 201.
			SelfCommand(cmdClose);
			++phase;
		}

		public void cmdClose()
		{
			switch(phase)
			{
			case 0:
				talk_.balloon.isCursorDisplay = false;
				talk_.balloon.message = string.Empty;
				talk_.balloon.speaker = string.Empty;
				talk_.balloon.ChangeBalloon(SimTalkBalloonType.None);
				talk_.bg.isEnable = false;
				talk_.puppet.isDisplay = false;
				// The constructor sets bgmDontRestore to true, so the BGM is restored only when a
				// caller clears it.
				if(false == bgmDontRestore) {
					SysAudioPlayer.PlayBGM(bgmCueName_);
				}
				++phase;
				break;

			case 1:
				// Done waits until the balloon has finished animating.
				if(talk_.balloon.isAnimating) break;
				Done();
				break;
			}
		}
	}
}
