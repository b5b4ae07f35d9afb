/*
 * Loads the two common atlas textures from Resources into static fields and sets them as the main
 * texture of the assigned atlases' materials.
 */
using UnityEngine;

public class CommonAtlas : MonoBehaviour {

  public UIAtlas commonAtlas1;
  public UIAtlas commonAtlas2;

  /// <summary>
  /// Shared across instances, so later Awakes skip the load; a failed load stays null and is tried
  /// again.
  /// </summary>
  static Texture commonAtlasPng1;
  static Texture commonAtlasPng2;
  void Awake()
  {
    if ( commonAtlas1 != null )
    {
      if ( commonAtlasPng1 == null )
      {
        commonAtlasPng1 = Resources.Load( "Textures/Atlas/CommonAtlas1" ) as Texture;
      }
      commonAtlas1.spriteMaterial.mainTexture = commonAtlasPng1;
    }
    if ( commonAtlas2 != null )
    {
      if ( commonAtlasPng2 == null )
      {
        commonAtlasPng2 = Resources.Load( "Textures/Atlas/CommonAtlas2" ) as Texture;
      }
      commonAtlas2.spriteMaterial.mainTexture = commonAtlasPng2;
    }

  }

}
