/*
 * Singleton that exposes the scene's background, player and enemy transforms, as assigned in the
 * inspector, through static getters.
 */
using UnityEngine;
using DRAROTEC;

//------------------------------------------------------------------
namespace Rpg
{
  public class RpgModelPlacement : SysSingletonBase<RpgModelPlacement>
  {
    //------------------------------------------------------------------
    
    public static Transform GetTrsBackground()
    {
      return instance._background.transform;
    }
    
    /// <summary>
    /// The index is not checked, so a value outside 0 to GetNumTrsPlayer()-1 throws. GetTrsEnemy
    /// follows the same rule with GetNumTrsEnemy.
    /// </summary>
    public static Transform GetTrsPlayer(int index)
    {
      return instance._players[index];
    }
    
    public static int GetNumTrsPlayer()
    {
      return instance._players.Length;
    }

    public static Transform GetTrsEnemy(int index)
    {
      return instance._enemies[index];
    }
    
    public static int GetNumTrsEnemy()
    {
      return instance._enemies.Length;
    }
    
    //------------------------------------------------------------------
    
    [SerializeField]
    private Transform _background;
    
    [SerializeField]
    private Transform[] _players;
  
    [SerializeField]
    private Transform[] _enemies;
  }
}
