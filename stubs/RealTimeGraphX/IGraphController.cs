// Stand-in for RealTimeGraphX's IGraphController (the controller a graph control renders): the type only, as MultiviewMAX86178's WpfGraphControl uses no member of it.
namespace RealTimeGraphX
{
    public interface IGraphController
    {
    }
}
