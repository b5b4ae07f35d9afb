/*
 * A plain data node for one step of a combat sequence: type, command, source, target, LPC targets
 * and parameters, child nodes and loose arguments. ToString joins the arguments into a single
 * debug line.
 */
using System.Collections.Generic;
using Logic.LPC;

public class ActionNode
{
    public string type = "normal";
    public string source = string.Empty;
    public string target = string.Empty;
    public string cmd = string.Empty;
    public LPCValue targets;
    public LPCValue para;

    public List<ActionNode> normal = new List<ActionNode>();

    public Dictionary<string, object> args = new Dictionary<string, object>();

    public override string ToString()
    {
        string s = string.Empty;
        foreach (var item in args.Keys)
        {
            // Each argument becomes "key:value " with a trailing space.
            s += string.Format("{0}:{1} ", item, args[item].ToString());
        }
        return string.Format("[Node]类型:{0} 消息:{1} 源:{2} 目标:{3} 杂项：{4}", type, cmd, source, target, s);
    }
}
