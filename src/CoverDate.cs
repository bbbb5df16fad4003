/*
 * Holds the result of a cover search: whether cover was found, where to hide and fire, and its
 * node script.
 */
using UnityEngine;

public class CoverDate
{
  public bool foundCover;
  public Vector3 hidingPosition;
  public Vector3 firingPosition;
  public CoverNodeScript coverNodeScript;

  public CoverDate(bool f, Vector3 hp, Vector3 fp, CoverNodeScript cns)
  {
    foundCover = f;
    hidingPosition = hp;
    firingPosition = fp;
    coverNodeScript = cns;
  }
  
  public CoverDate()
  {
    foundCover = false;
  }
}
