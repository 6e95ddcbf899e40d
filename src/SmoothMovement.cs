using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Moves, turns and rescales a transform over a time, a frame at a time. A newer move of the same
/// kind takes over from an older one, which then ends without its callback.
/// </summary>
public class SmoothMovement : MonoBehaviour
{
    /// <summary>
    /// The transform moved; this object's own when none is set.
    /// </summary>
    public Transform transforms;

    private readonly int[] versions = new int[3];

    public void Move(Vector3 to, float time)
    {
        this.Move(to, time, null);
    }

    public void Move(Vector3 to, float time, Action completed)
    {
        this.Move(this.transforms.localPosition, to, time, completed);
    }

    public void Move(Vector3 from, Vector3 to, float time, Action completed)
    {
        this.StartCoroutine(this.Run(0, time, t => this.transforms.localPosition = Vector3.Lerp(from, to, t), completed));
    }

    public void Rotate(Quaternion to, float time)
    {
        Quaternion from = this.transforms.localRotation;
        this.StartCoroutine(this.Run(1, time, t => this.transforms.localRotation = Quaternion.Lerp(from, to, t), null));
    }

    public void Rescale(Vector3 to, float time)
    {
        Vector3 from = this.transforms.localScale;
        this.StartCoroutine(this.Run(2, time, t => this.transforms.localScale = Vector3.Lerp(from, to, t), null));
    }

    private void Awake()
    {
        if (this.transforms == null)
        {
            this.transforms = this.transform;
        }
    }

    private IEnumerator Run(int kind, float time, Action<float> step, Action completed)
    {
        int version = ++this.versions[kind];
        for (float passed = 0; passed < time; passed += Time.deltaTime)
        {
            step(passed / time);
            yield return null;
            if (this.versions[kind] != version)
            {
                yield break;
            }
        }

        step(1);
        if (completed != null)
        {
            completed();
        }
    }
}
