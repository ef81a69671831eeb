/*
 * Singleton lookup from a resource type and an integer id to a prefab, using holders set up in the
 * inspector.
 */
using UnityEngine;
using DRAROTEC;
using System;

namespace Rpg
{
  [Serializable]
  internal class RpgResourceHolder
  {
    public RpgResourceType type;
    public RpgResource[] resources = new RpgResource[0];
  }
  
  [Serializable]
  internal class RpgResource
  {
    public int id;
    public GameObject prefab;
  }
  
  internal class RpgResourceManager : SysSingletonBase<RpgResourceManager>
  {
    public RpgResourceHolder[] resourceHolders = new RpgResourceHolder[0];
    
    public static GameObject GetPrefab(RpgResourceType type)
    {
      return GetPrefab(type, 0);
    }
    
    /// <summary>
    /// Returns null when no holder or resource matches. With duplicate entries the first match
    /// wins. id is unboxed with (int), so a boxed value that is not an int throws
    /// InvalidCastException.
    /// </summary>
    public static GameObject GetPrefab(RpgResourceType type, object id)
    {
      RpgResourceHolder holder = Array.Find<RpgResourceHolder> ( instance.resourceHolders, holder_ => holder_.type == type );
      if ( holder == null ) {
        return null;
      }
      
      RpgResource resource = Array.Find<RpgResource> ( holder.resources, resource_ => resource_.id == (int)id );
      if ( resource == null ) {
        return null;
      }
      
      return resource.prefab;
    }
  }
}
