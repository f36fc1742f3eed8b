// Stand-in for Zenject: only the namespace the game imports (no InjectAttribute, which would clash with StrangeIoC's).
namespace Zenject
{
    public class DiContainer { }
}
