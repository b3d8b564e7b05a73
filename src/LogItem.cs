/*
 * Shows a text entry: SetText writes the label, moves the entry first among its siblings and sets
 * both animator flags, and Disappear later clears only Activation.
 */
using TMPro;
using UnityEngine;

public class LogItem : MonoBehaviour
{
    private readonly int ActivationHash = Animator.StringToHash("Activation");
    private readonly int InittedHash = Animator.StringToHash("Initted");

    [SerializeField]
    private TextMeshProUGUI _textMeshPro;

    [SerializeField]
    private Animator _animator;

    [SerializeField]
    private Transform _transform;

    public void Disappear()
    {
        _animator.SetBool(ActivationHash, false);
    }

    public void SetText(string text)
    {
        _textMeshPro.text = text;
        // Index 0 makes the latest text the first child, so it leads any layout under the same
        // parent.
        _transform.SetSiblingIndex(0);

        _animator.SetBool(InittedHash, true);

        _animator.SetBool(ActivationHash, true);
    }
}
