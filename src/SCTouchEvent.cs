/*
 * Implements ICTouchEvent on an SCObject with handlers that take no action: the down, move, up and
 * drag-out handlers each return true, and OnTouchOver is empty.
 */
using UnityEngine;

/// <summary>
/// 触发事件是主要监听事件
/// 有些不需要单纯触发事件服务的,请自己构建一个类，实现ICTouchEvent
/// 如果要实现操作,需要实现更深层次的只包含操作的接口类
/// 本类的实现是为了简单的触发事件与操作
/// 而不涉及特殊的操作
/// </summary>

public class SCTouchEvent : SCObject,ICTouchEvent
{

    void Start()
    {
    }

    public bool OnTouchDown(Vector3 T)
    {
      
        return true;
    }


    public bool OnTouchMove(Vector3 T)
    {
        
        return true;
    }

    public bool OnTouchUp(Vector3 T)
    {
        return true;
    }

    public bool OnDragOut(Vector3 T)
    {
        return true;
    }
    public void OnTouchOver(Vector3 T)
    {
    }
}
