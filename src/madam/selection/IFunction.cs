/*
 * A function of x with a full domain, a narrower working range, y bounds, and Calculate giving y
 * for a given x.
 */
namespace madam.selection
{
    public interface IFunction
    {
        double xMinWork { get; }
        
        double xMaxWork { get;}
        
        double xMin { get;}
        
        double xMax { get;}
        
        double yMin { get;}
        
        double yMax { get;}

        double Calculate(double x);
    }
}
