/*
 * Builds the rows of a chat list from text items kept by consecutive index. Each row is a prefab
 * placed _z_offset further along world z than the one before. The constructor subscribes to an
 * AutoIncreasable's InitScroll, ShowItem and HideItem events, and Close unsubscribes. Open makes
 * items without rows, InitScroll rebuilds rows from topIndex down, and InsertItem appends one item
 * and row at a time. _transform_table maps each row transform back to its index, so show and hide
 * callbacks can find the item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChatScrollableContainer
{
  /// <summary>
  /// InsertItem drops the top item whenever the count goes over this, so at most 100 stay.
  /// </summary>
  private const int MAX_ITEM_NUM = 100;

  private Dictionary<Transform, int> _transform_table
          = new Dictionary<Transform, int>();

  /// <summary>
  /// Keys run without gaps from topIndex to bottomIndex.
  /// </summary>
  private Dictionary<int, ScrollableItem> _scrollableItems
          = new Dictionary<int, ScrollableItem>();

  public Dictionary<int, ScrollableItem> scrollableItems
  {
    get { return _scrollableItems; }
  }

  private Transform ScrollableParent;
  private GameObject ScrollItemPrefab;

  private AutoIncreasable _ai_ob;

  private float _z_offset = 0.8f;
  private int _init_count = 5;

  /// <summary>
  /// -1 means none yet. bottomIndex is the last index given out by CreateScrollableItem; topIndex
  /// moves in CreateFirstOne, DeleteItem and InsertItem on an empty list.
  /// </summary>
  private int topIndex = -1;
  private int bottomIndex = -1;

  private string[] _textStrs;

  public ChatScrollableContainer( 
    GameObject item_prefab, 
    AutoIncreasable ai_ob,
    float z_offset,
    int init_count,
    Transform parent,
    string[] textStrs
  )
  {
    _ai_ob = ai_ob;
    ScrollItemPrefab = item_prefab;
    _z_offset = z_offset;
    _init_count = init_count;
    ScrollableParent = parent;
    _textStrs = textStrs;

    _ai_ob.InitScrollHandler += new AutoIncreasable.InitScroll( InitScroll );
    _ai_ob.ShowItemHandler += new AutoIncreasable.ShowItem( ShowItem );
    _ai_ob.HideItemHandler += new AutoIncreasable.HideItem( HideItem );
  }

  /// <summary>
  /// Keys count up from 0 here. They match the item indices only when bottomIndex starts at -1.
  /// Rows are not built until InitScroll.
  /// </summary>
  public virtual int Open()
  {
    int index = 0;
    foreach( string textStr in _textStrs )
    {
      // An override of CreateScrollableItem must return a TextScrollableItem, or this cast throws
      // InvalidCastException.
      var scrollableItem = 
        ( TextScrollableItem )CreateScrollableItem();
      if( scrollableItem == null )
      {
        continue;
      }
      scrollableItem.content = textStr;
      scrollableItems.Add( index , scrollableItem );
      index++;
    }

    return index;
  }

  public void Close()
  {
    // A new delegate with the same target and method removes the one added in the constructor.
    _ai_ob.InitScrollHandler -= new AutoIncreasable.InitScroll( InitScroll );
    _ai_ob.ShowItemHandler -= new AutoIncreasable.ShowItem( ShowItem );
    _ai_ob.HideItemHandler -= new AutoIncreasable.HideItem( HideItem );

    // Destroyed rows compare equal to null and are skipped. Rows with an item leave through
    // Disappear, and rows without one are destroyed.
    foreach( Transform child in _transform_table.Keys )
    {
      if( child == null )
      {
        continue;
      }

      int index = _transform_table[ child ];
      ScrollableItem scrollableItem = 
        GetScrollableItem( index );
      if( scrollableItem == null )
      {
        GameObject.Destroy( child.gameObject );
      }
      else
      {
        scrollableItem.Disappear();
      }
    }
    _transform_table.Clear();
    scrollableItems.Clear();
  }

  public ScrollableItem GetScrollableItem( int index )
  {
    if( scrollableItems.ContainsKey( index ) )
    {
      return scrollableItems[ index ];
    }
    return null;
  }

  public GameObject InstantiateScrollableItemGameObject( Vector3 pos )
  {
    GameObject itemObject = GameObjectLoader.Instantiate( 
      ScrollItemPrefab, ScrollableParent );
    itemObject.transform.position = pos;
    return itemObject;
  }

  public virtual ScrollableItem CreateScrollableItem()
  {
    bottomIndex++;
    return new TextScrollableItem() 
    { index = bottomIndex };
  }

  public ScrollableItem GetNextItem( int bottomIndex )
  {
    if( scrollableItems.ContainsKey( bottomIndex + 1 ) )
    {
      return scrollableItems[ bottomIndex + 1 ];
    }
    return null;
  }

  protected Transform CreateFirstOne()
  {
    // With topIndex still -1, the first row is item 0.
    int firstIndex = Mathf.Max( topIndex, 0 );
    ScrollableItem firstScrollableItem = GetScrollableItem( firstIndex );
    if( firstScrollableItem == null )
    {
      return null;
    }

    GameObject itemObject = 
        GameObjectLoader.Instantiate( 
          ScrollItemPrefab, ScrollableParent );
    itemObject.name = firstIndex.ToString();
    _transform_table.Add( itemObject.transform, firstIndex );

    firstScrollableItem.itemGameObject = itemObject;
    firstScrollableItem.Appear();

    // Sets topIndex to the index of the first built row.
    topIndex = firstIndex;

    return itemObject.transform;
  }

  protected Transform CreateAtBottom( Transform current_bottom )
  {
    if( !_transform_table.ContainsKey( current_bottom ) )
    {
      return null;
    }
    int currentIndex = _transform_table[ current_bottom ];
    ScrollableItem nextScrollableItem = 
          GetNextItem( currentIndex );
    if( nextScrollableItem == null )
    {
      return null;
    }

    // When the bottom row is hidden, the next row is measured from its child named by instance ID
    // plus "yOb".
    if( !U3DUtil.IsVisible( current_bottom.gameObject ) )
    {
      current_bottom = 
        current_bottom.FindChild( 
          current_bottom.gameObject.GetInstanceID() + "yOb" );
    }

    // Example: bottom row at z 1.6 with offset 0.8 puts the new row at 2.4.
    var pos = new Vector3( 
      current_bottom.position.x,
      current_bottom.position.y,
      current_bottom.position.z + _z_offset 
      );
    GameObject itemObject = InstantiateScrollableItemGameObject( pos );
    itemObject.name = nextScrollableItem.index.ToString();

    _transform_table.Add( itemObject.transform, 
                          nextScrollableItem.index );

    nextScrollableItem.itemGameObject = itemObject;
    nextScrollableItem.Appear();

    return itemObject.transform;
  }

  /// <summary>
  /// Shows the item of a known row and ignores unknown transforms; ShowAtBottom does the same.
  /// </summary>
  private void ShowAtTop( Transform current_top )
  {
    if( !_transform_table.ContainsKey( current_top ) )
    {
      return;
    }

    int index = _transform_table[ current_top ];
    ScrollableItem scrollableItem = 
      GetScrollableItem( index );
    scrollableItem.Show();

  }

  private void ShowAtBottom( Transform current_bottom )
  {
    if( !_transform_table.ContainsKey( current_bottom ) )
    {
      return;
    }

    int index = _transform_table[ current_bottom ];
    ScrollableItem scrollableItem = 
      GetScrollableItem( index );
    scrollableItem.Show();
  }

  private void HideAtTop( Transform current_top )
  {
    // A row that is no longer mapped, such as one removed by DeleteItem, is destroyed rather than
    // hidden.
    if( !_transform_table.ContainsKey( current_top ) )
    {
      GameObject.Destroy( current_top.gameObject );
      return;
    }

    int index = _transform_table[ current_top ];
    ScrollableItem scrollableItem = 
      GetScrollableItem( index );
    scrollableItem.Hide();
  }

  private void HideAtBottom( Transform current_bottom )
  {
    if( !_transform_table.ContainsKey( current_bottom ) )
    {
      GameObject.Destroy( current_bottom.gameObject );
      return;
    }

    int index = _transform_table[ current_bottom ];
    ScrollableItem scrollableItem = 
      GetScrollableItem( index );
    scrollableItem.Hide();
  }

  public ScrollableItem InsertItem()
  {
    // The new row goes after the row of the item at bottomIndex; on an empty list it is the
    // first row, placed as CreateFirstOne places one, and the top.
    var last = GetScrollableItem( bottomIndex );
    var item = CreateScrollableItem();
    if( item == null )
    {
      return null;
    }

    GameObject itemObject;
    if( last == null )
    {
      itemObject = GameObjectLoader.Instantiate( ScrollItemPrefab, ScrollableParent );
      topIndex = item.index;
    }
    else
    {
      var bottom = last.itemGameObject.transform;
      if( !U3DUtil.IsVisible( bottom.gameObject ) )
      {
        bottom = bottom.FindChild( bottom.gameObject.GetInstanceID() + "yOb" );
      }

      var pos = new Vector3( 
        bottom.position.x,
        bottom.position.y,
        bottom.position.z + _z_offset 
        );
      itemObject = InstantiateScrollableItemGameObject( pos );
    }
    itemObject.name = item.index.ToString();

    _transform_table.Add( itemObject.transform, item.index );

    item.itemGameObject = itemObject;

    // Reuses a CDrag already on the prefab. Its drags are forwarded to scrollableOb, so dragging a
    // row scrolls the list.
    CDrag ct = itemObject.GetComponent<CDrag>();
    if ( ct == null )
        ct = itemObject.AddComponent<CDrag>();

    ct.DragHandler += _ai_ob.scrollableOb.DragHandler;
    ct.DragEndHandler += _ai_ob.scrollableOb.DragEndHandler;
    ct.DragStartHandler += _ai_ob.scrollableOb.DragStartHandle;

    scrollableItems.Add( item.index, item );

    // Deleting before GetBounds keeps the bounds and slider in line with the rows that remain.
    if ( scrollableItems.Count > MAX_ITEM_NUM )
    {
      DeleteItem();
    }

    _ai_ob.scrollableOb.bounds = GetBounds();
    _ai_ob.UpdateSlider();
    _ai_ob.SetScrollDown();

    return item;
  }

  private void DeleteItem()
  {
    ScrollableItem item = GetScrollableItem( topIndex );
    if( item == null )
    {
      return;
    }

    // Removes the row from both tables before Disappear, then moves every remaining row back one
    // step.
    _transform_table.Remove( item.itemGameObject.transform );
    scrollableItems.Remove( item.index );
    item.Disappear();
    foreach( Transform trans in _transform_table.Keys )
    {
      // Example: rows at z 0, 0.8 and 1.6 end at -0.8, 0 and 0.8 once the first is removed.
      trans.position = new Vector3(
        trans.position.x,
        trans.position.y,
        trans.position.z - _z_offset
        );
    }

    // Relies on indices having no gaps, so the next item becomes the top.
    topIndex++;
  }

  public void ShowItem( Transform t , bool isTop )
  {
    if ( t == null )
      return;

    if ( isTop )
    {
      ShowAtTop( t );
    }
    else
    {
      ShowAtBottom( t );
    } 
  }

  public void HideItem( Transform t , bool isTop )
  {
    if ( t == null )
      return;

    if ( isTop )
    {
      HideAtTop( t );
    }
    else
    {
      HideAtBottom( t );
    }
  }

  /// <summary>
  /// Tears down every row before rebuilding; an empty item list leaves no rows.
  /// </summary>
  public virtual void InitScroll()
  {

    foreach( Transform child in _transform_table.Keys )
    {
      if( child == null )
      {
        continue;
      }

      int index = _transform_table[ child ];
      ScrollableItem scrollableItem = 
        GetScrollableItem( index );
      if( scrollableItem == null )
      {
        GameObject.Destroy( child.gameObject );
      }
      else
      {
        scrollableItem.Disappear();
      }
    }
      
    _transform_table.Clear();

    if( scrollableItems.Count == 0 )
    {
      return;
    }
    
    CreateItems();
  }

  protected virtual void CreateItems()
  {
    // Example: _init_count 5 with 3 items builds the first row and two more; the third
    // CreateAtBottom finds no next item and the loop stops.
    int count = Mathf.Max( _init_count, scrollableItems.Count );
      
    Transform bottom = CreateFirstOne();

    for( int i = 1; i < count; ++i )
    {
      bottom = CreateAtBottom( bottom );

      if( bottom == null )
      {
        break;
      }
    }

    _ai_ob.scrollableOb.bounds = GetBounds();
  }

  /// <summary>
  /// World-space union of the colliders of the parent's direct children; every child needs a
  /// collider, and the first seeds the empty Bounds.
  /// </summary>
  public Bounds GetBounds()
  {
    Bounds b = new Bounds();
    foreach ( Transform child in ScrollableParent )
    {
      if ( b.extents == Vector3.zero )
      {
        b = child.collider.bounds;
      }
      else
      {
        b.Encapsulate( child.collider.bounds );
      }
     
    }

    return b;
  }
}
