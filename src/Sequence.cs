/*
 * Builds a tree of sequences, each holding a queue of actions and a list of child sequences whose
 * GameObjects are parented under it. Play runs _Play only from NORMAL. It first runs the messages
 * of the whole subtree, then plays the actions one at a time, waiting for each to end. Next it
 * starts every child still in NORMAL and waits until all children reach END. PlayDamage can start
 * damage children early.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Sequence : MonoBehaviour
{
    const int NORMAL = 0;
    const int PLAY = 1;
    const int END = 2;

	public bool isDamage;
	public bool flyAway = false;
	
	int sequenceID;
    int state;
    Queue<IAction> queue = new Queue<IAction>();
    List<Sequence> nextSequences = new List<Sequence>();
    /// <summary>
    /// Makes sure each sequence runs its actions' messages only once, even though ExecuteMsg
    /// recurses into children that later call it again from their own _Play.
    /// </summary>
    bool msgExecuted;

	public static Sequence New(int sequenceID)
	{
		GameObject ob = new GameObject("sequence_" + sequenceID);
		Sequence s = ob.AddComponent<Sequence>();
		s.sequenceID = sequenceID;
		return s;
	}

    public int id { get { return sequenceID; } }
    public Queue<IAction> actions { get { return queue; } }

    public void Play()
    {
        Coroutine.DispatchService(_Play(), this.gameObject, null, string.Empty);
    }

    public void Abort()
    {
    }

    public bool IsNormal() { return state == NORMAL; }
    public bool IsPlaying() { return state == PLAY; }
    public bool IsEnd() { return state == END; }

    public List<Sequence> next { get { return nextSequences; } }
    public void PushNext(Sequence nextScene)
    {
        nextSequences.Add(nextScene);
        // Reparenting ties the child's GameObject to this one in the scene hierarchy.
        nextScene.gameObject.transform.parent = this.gameObject.transform;
    }

    public void AddAction(IAction action)
    {
        queue.Enqueue(action);
        action.OwnerSequence = this;
    }

    public void PlayDamage()
    {
        foreach (Sequence sq in next)
            if(sq.isDamage) sq.Play();
    }

    public override string ToString()
    {
        string dis = string.Empty;
        dis += string.Format("SeqName: {0}\n", sequenceID);
        dis += "actions:\n";
        foreach (IAction a in queue)
            dis += a.GetName() + ", ";

        dis += "----next------\n";
        foreach (Sequence seq in next)
            dis += seq.ToString();
        return dis;
    }

    void ExecuteMsg()
    {
        if (msgExecuted)
            return;
        msgExecuted = true;

        foreach (IAction a in queue)
            a.ExecuteMsg();

        foreach (Sequence seq in next)
            seq.ExecuteMsg();
    }

    IEnumerator _Play()
    {
        if (state != NORMAL)
        {
            App.log.Print("序列已经在播放了");
            yield break;
        }

        state = PLAY;

        ExecuteMsg();

        while (queue.Count > 0)
        {
            // Actions are dequeued as they play, so after playback the queue is empty and ToString
            // lists no actions.
            IAction action = queue.Dequeue();
            action.Play();
            while (!action.IsEnd())
            {
                yield return null;
            }
        }

        foreach (Sequence nextSeq in next)
            if (nextSeq.IsNormal())
                nextSeq.Play();

        foreach (Sequence nextSeq in next)
        {
            while (!nextSeq.IsEnd())
            {
                yield return null;
            }
        }

        state = END;
    }
}
