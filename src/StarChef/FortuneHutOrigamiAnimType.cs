/*
 * Two origami animation kinds: Idle as 0 and Swing as 1.
 */
namespace StarChef
{
    public enum FortuneHutOrigamiAnimType
    {
        eFortuneHutOrigamiAnimTypeIdle = 0,
        eFortuneHutOrigamiAnimTypeSwing
    };
}
