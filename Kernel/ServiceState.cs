namespace Kernel
{

    /// <summary>
    /// What a check found: Live answers, Zombie's host answers with an error, Dead gives no answer.
    /// </summary>
    public enum ServiceState {
        Live,
        Dead,
        Zombie
    }
}
