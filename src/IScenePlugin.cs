using System.Collections;
using System.Collections.Generic;

/// <summary> 加载场景 </summary>
public interface ISceneBuild {
    /// <summary>
    /// Takes the whole ActionNode list at once and returns a single Sequence built from it.
    /// </summary>
    Sequence TryBuild(List<ActionNode> data);
}

/// <summary> 场景中资源碎片 </summary>
public interface IScene {
    /// <summary> 自启动 </summary>
    IEnumerator Load();

    /// <summary> 停止自启动, 准备各数据 </summary>
    void PrepareLoad();

    /// <summary> 清除资源及引用 </summary>
    void Clear();

    /// <summary> 是否已经自启动完成 </summary>
    bool IsEnd();
}
