/*
 * Plays a scenario as a sequence. SimSeqScenario takes either a numeric id, whose text it loads,
 * or ready-made text. It builds a bottom-anchored talk control, hands it to the executer with the
 * talk procedure registered, and runs the executer over the text. It then releases the control and
 * finishes with the control's eventTransition. A static counter shared by all instances tells
 * others whether any scenario is running. SimScenarioUtil adds a debug menu that starts a scenario
 * by id.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
public class SimScenarioUtil {

  private static int dbgScenarioId_;

  public static SysDebugMenuWindow CreateDebugMenu() {
    var m = new SysDebugMenuWindow();
    // The typed id is stored only when it parses as an integer, so bad input keeps the previous
    // id.
    m.AddText("シナリオID", info => { int i; 
        if (int.TryParse(info.stringValue, out i)) {
          dbgScenarioId_ = i; 
        }
      }, dbgScenarioId_.ToString()
    );
    m.AddButton("シナリオ実行", info => {
      new SimSeqScenario(dbgScenarioId_);
      SysDebugDisplayManager.show = false;
    });
    return m;
  }

}

public class SimSeqScenario : SysSequenceBase {

  /// <summary>
  /// Counts running scenarios across all instances. Each instance adds at most one, guarded by
  /// _isBusy.
  /// </summary>
  private static int _busyCount;

  private bool _isBusy;
  private SimScenarioExecuter executer_;
  private SimCtrlTalk ctrlTalk_;

  private int scenarioId_;
  private string scenario_;
  private SysResourceRequest resRequest_;

  public SimSeqScenario(int scenarioId) : base() {
    scenarioId_ = scenarioId;
    executer_ = new SimScenarioExecuter();
  }
  public SimSeqScenario(string scenario) : base() {
    scenario_ = scenario;
    executer_ = new SimScenarioExecuter();
  }

  /// <summary>
  /// Maps transition codes 3 to 7 to top-level window changes. Every other code, including the
  /// default 0, gives null.
  /// </summary>
  public static SimWindowInputResult ToInputResult(int eventTransition) {
    switch (eventTransition) {
    default     : return null;
    case 3      : return new SimWindowInputResult() { changeType = SimWindowChangeType.Top, nextWindow = new SimGachaTopWindow(1), select = SimMenuButtonSelect.Gacha, };
    case 4      : return new SimWindowInputResult() { changeType = SimWindowChangeType.Top, nextWindow = new SimEventQuestWindow(), select = SimMenuButtonSelect.Quest, };
    case 5      : return new SimWindowInputResult() { changeType = SimWindowChangeType.Top, nextWindow = new SimShopWindow(), select = SimMenuButtonSelect.Shop, };
    case 6      : return new SimWindowInputResult() { changeType = SimWindowChangeType.Top, nextWindow = new SimGachaMedalExchangeWindow(0), select = SimMenuButtonSelect.Gacha, };
    case 7      : return new SimWindowInputResult() { changeType = SimWindowChangeType.Top, nextWindow = new SimCompeTopWindow(), select = SimMenuButtonSelect.Compe, };
    }
  }

  public void AddProcedure(SimScenarioProcedure proc) {
    executer_.AddProcedure(proc);
  }

  public SimScenarioExecuter executer { get { return executer_; } }

  public static bool isExecScenario { get { return _busyCount > 0; } }

  protected override void cmdEntry() {
    switch (phase) {
    case 0:
      if (!_isBusy) {
        _isBusy = true;
        ++_busyCount;
      }
      // When the sequence was built from an id, scenario_ is still empty, so the text is loaded by
      // a child step first.
      if (scenario_.IsNullOrEmpty()) {
        SelfCommand(cmdLoad, scenarioId_);
      }
      ++phase;
      break;
    case 1:
      ctrlTalk_ = new SimCtrlTalk(SysUIAnchorType.Bottom);
      WaitCommand(ctrlTalk_, ctrlTalk_.cmdCreate);
      ++phase;
      break;
    case 2:
      executer_.talk = ctrlTalk_;
      // executer.talk has to be set before the talk procedure runs, because its commands all reach
      // the balloon, background and puppet through it.
      executer_.AddProcedure(new SimScenarioProcedureTalk(executer_));
      WaitCommand(executer_, executer_.cmdExecute, scenario_);
      ++phase;
      break;
    case 3:
      WaitCommand(ctrlTalk_, ctrlTalk_.cmdRelease);
      ++phase;
      break;
    case 4:
      if (_isBusy) {
        _isBusy = false;
        --_busyCount;
      }
      // Returns whatever transition a DialogCreate line stored, or the control's value if no such
      // line answered Yes.
      Done(ctrlTalk_.eventTransition);
      break;
    }
  }

  private void cmdLoad() {
    var id = (int)args[0];
    switch (phase) {
    case 0:
      // The id is zero-padded to six digits, so id 12 loads Assets/Scenario/out/sc000012.txt. The
      // request is then polled in phase 1 until it is done.
      resRequest_ = SysResourceLoader.Load(string.Format("Assets/Scenario/out/sc{0:D6}.txt", id), SysResourceLoadType.Async);
      ++phase;
      break;
    case 1:
      if (!resRequest_.isDone) break;
      scenario_ = (resRequest_.asset as TextAsset).text;
      resRequest_ = null;
      Done(null);
      break;
    }
  }

  protected override void OnDestroy() {
    // Undoes this instance's busy count if it is destroyed before phase 4, so isExecScenario
    // cannot stay true. It then destroys the executer and talk control.
    if (_isBusy) {
      _isBusy = false;
      --_busyCount;
    }
    if (executer_ != null) { executer_.Destroy(); executer_ = null; }
    if (ctrlTalk_ != null) { ctrlTalk_.Destroy(); ctrlTalk_ = null; }
    base.OnDestroy();
  }
}

} // namespace Simulation
