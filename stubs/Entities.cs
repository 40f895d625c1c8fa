// Stands in for the suite's Entities library: the records that its services hand to the modules,
// with only the members that the module reads.
using System;

namespace Entities
{
    public abstract class BaseEntity
    {
        public int Id { get; set; }

        /// <summary>Combo boxes bind ValueMember = "Entity", so SelectedValue is the record itself.</summary>
        public object Entity
        {
            get { return this; }
        }
    }

    public class PatientEntity : BaseEntity
    {
        public string FullName { get; set; }
    }

    public class SupplierEntity : BaseEntity
    {
        public string Supplier_Name { get; set; }
        public int IsLabo { get; set; }
    }

    public class MaterialsEntity : BaseEntity
    {
        public string MaterialsName { get; set; }
        public string UnitType { get; set; }
        public decimal Price { get; set; }
        public string Description { get; set; }
        public DateTime DateLastReceive { get; set; }
        public int CurentQuantity { get; set; }
    }

    public class Supplier_MaterialsEntity : BaseEntity
    {
        public SupplierEntity Supplier { get; set; }
        public MaterialsEntity Materials { get; set; }
    }

    public class ExpenseLaboEntity : BaseEntity
    {
        public int Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal Amount { get; set; }
        public string Description { get; set; }
        public string Expense_Labo_Code { get; set; }
        public DateTime Expense_Date { get; set; }
        public DateTime DateSend { get; set; }
        public DateTime DateReceive { get; set; }
        public SupplierEntity SupplierEntity { get; set; }
        public MaterialsEntity MaterialEntity { get; set; }
        public PatientEntity PatientEntity { get; set; }
    }

    public class AdditionalMaterialEntity : BaseEntity
    {
        public MaterialsEntity Material { get; set; }
        public int Quantity { get; set; }
        public DateTime DateReceive { get; set; }
    }

    public class Examination_ActEntity : BaseEntity
    {
        public DateTime StartTime { get; set; }
    }

    public class Act_MaterialsEntity : BaseEntity
    {
        public MaterialsEntity Material { get; set; }
        public Examination_ActEntity Examination_Act { get; set; }
        public int Quantity { get; set; }
    }

    public class EmployeeEntity : BaseEntity
    {
        public string FullName { get; set; }
    }

    public class GroupEntity : BaseEntity
    {
        public string GroupName { get; set; }
        /// <summary>Members of a read-only group may look but not change data.</summary>
        public bool IsReadOnly { get; set; }
    }

    public class UserEntity : BaseEntity
    {
        public string UserName { get; set; }
        public EmployeeEntity Employee { get; set; }
        public GroupEntity Group { get; set; }
    }
}
