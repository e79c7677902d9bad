/// <summary>
/// A named state whose to() creates a CardAwakeEffectTransition from itself to a target, adds it to
/// its transition list and returns it for configuration.
/// </summary>
public class CardAwakeEffectState : fsm.State
{
    public CardAwakeEffectState(string _name, fsm.State _parent = null) : base(_name, _parent)
    {
    }

    public CardAwakeEffectTransition to(CardAwakeEffectState _targetState)
    {
        CardAwakeEffectTransition transition = new CardAwakeEffectTransition();
        transition.source = this;
        transition.target = _targetState;
        transitionList.Add(transition);
        return transition;
    }
}
