/*
 * An int that never sits in memory as the plain number: it is held masked with a random key drawn
 * for each instance, and unmasked on every read. 0 by default.
 */
public class EncryptInt
{
    private int m_iKey = UnityEngine.Random.Range(1, int.MaxValue);
    private int m_iMasked;

    public EncryptInt()
    {
        encValue = 0;
    }

    public int encValue
    {
        get { return m_iMasked ^ m_iKey; }
        set { m_iMasked = value ^ m_iKey; }
    }
}
