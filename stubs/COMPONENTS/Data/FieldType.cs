// Stand-in for the generator's component library COMPONENTS.Data: the field types.
namespace COMPONENTS.Data
{
	public enum FieldType { NotDefined, VarChar, Memo, Integer, Long, Decimal, DateTime, Boolean, Binary }
}
