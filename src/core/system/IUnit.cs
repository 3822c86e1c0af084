/*
 * A unit that loads by id and language, linked to a quantity and symbol, with a coefficient and a
 * base-unit flag.
 */
namespace core.system
{
    public interface IUnit
    {
        bool Load(int id, int languageId);
        
        int id { get;}

        int quantityId { get;}

        int symbolId { get;}

        double coefficient { get;}

        bool isBase { get; }
    }
}
