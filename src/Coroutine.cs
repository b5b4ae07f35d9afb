/*
 * Runs cooperative coroutines outside Unity's own scheduler. DispatchService steps a new context
 * once and, if it is still running, moves a node from the idle list onto the work list. Each
 * Update call walks the work list and steps every unfinished context. Nodes whose context finished
 * or threw go back to the idle list, and Stop sends back nodes by name. Both lists share one fixed
 * set of 4096 nodes made in the static constructor, and Update and Stop share the static node
 * cursors.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public static class Coroutine {
	
	private const int MAX_LENGTH = 4096;
	private static LINK queue = new LINK();//工作栈
	private static LINK idle = new LINK();//空闲栈
	
	private static COROUTINE_NODE node = null;
	private static COROUTINE_NODE nodeNext = null;
	
	private class COROUTINE_NODE {
		public YCContext c;
		public COROUTINE_NODE pre;
		public COROUTINE_NODE next;
	}
	
	private class LINK {
		public COROUTINE_NODE head;
		public COROUTINE_NODE last;//用于获取后置节点，所以扩展一个尾结点，实际操作过程都在头结点进行
		public int count = 0;//实际数量
		
		public void Push(COROUTINE_NODE node) {
			if(head == null) {
				head = node;
				last = node;
				node.pre = null;
				node.next = null;
			} else {
				node.pre = last;
				node.next = null;
				last.next = node;
				last = node;
			}
			count++;
		}
		
		public COROUTINE_NODE Pop() {
			if(head == null) return null;
			COROUTINE_NODE n = head;
			head = head.next;
			if(head != null) head.pre = null;
			count--;
			return n;
		}
		
		/// <summary>
		/// Unlinks a node from anywhere in the list; a node with no predecessor is treated as the
		/// head and removed with Pop.
		/// </summary>
		public void Remove(ref COROUTINE_NODE node) {
			if(node.pre == null) {
				Pop();
			} else {
				node.pre.next = node.next;
				if(node.next != null) node.next.pre = node.pre;
				else last = node.pre;
				count--;
			}
		}
	}
	static Coroutine() {
		for(int i=0;i<MAX_LENGTH;i++) {
			COROUTINE_NODE node = new COROUTINE_NODE();
			idle.Push(node);
		}
	}
	
	public static int Update() {
		if(queue == null || queue.head == null) return 0;
		node = queue.head;
		do {
			// The successor is saved before stepping so the current node can move to the idle list
			// without losing the walk.
			nodeNext = node.next;
			try {
				if(node.c.IsFinished() == false)
				{
					node.c.Step();
				}
				
			} catch(Exception e) {
				// A throwing context gets its Error hook, leaves the work list, and its exception
				// is logged.
				try {
	 				node.c.Error();
					node.c = null;
					queue.Remove(ref node);
					idle.Push(node);
					
					UnityEngine.Debug.LogError(e);
				} catch {}
			}
			if(node != null && node.c != null && node.c.IsFinished()) {
				node.c = null;
				queue.Remove(ref node);
				idle.Push(node);
			}
			
			node = nodeNext;
		} while(nodeNext != null);
		return 1;
	}
	
	/// <summary>
	/// The first Step runs at once inside this call; a body that throws or finishes on that step is
	/// never queued, and the call yields null.
	/// </summary>
	public static YCCoroutine DispatchService(IEnumerator c, GameObject owner = null, CoroutineErrorCallback f = null, string name = "") {
		YCContext exec = new YCContext(name, c, owner, f);
		exec.trace = new StackTrace().ToString();
		try {
			exec.Step();
		} catch(Exception e) {
			exec.Error();
			UnityEngine.Debug.LogError(e);
			return null;
		}
		if(exec.IsFinished()) return null;
		COROUTINE_NODE node = idle.Pop();//从队列拿取一个
		node.c = exec;
		queue.Push(node);
		return new YCCoroutine(exec, owner, f);
	}
	
	public static void Stop(string name) {
		// An empty name returns at once, so contexts created with the default empty name cannot be
		// stopped here.
		if(name == string.Empty) return;
		if(queue == null || queue.head == null) return;
		node = queue.head;
		do {
			nodeNext = node.next;
			if(node.c.name.Equals(name)) {
				node.c = null;
				queue.Remove(ref node);
				idle.Push(node);
			}
			
			node = nodeNext;
		} while(nodeNext != null);
	}
	
}
