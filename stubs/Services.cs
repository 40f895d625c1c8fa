// Stands in for the suite's services, ISevicesLib, and for the server behind them: an in-memory
// store, loaded at start from a data file, that answers every call with new records.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using AppcationExceptions;
using Entities;

namespace ISevicesLib.Factories
{
    public abstract class AbstractServiceFactory
    {
        private static readonly AbstractServiceFactory factory = new StoreServiceFactory();

        public static AbstractServiceFactory getServiceFactory()
        {
            return factory;
        }

        public abstract IParamServices CreateParamServices();
        public abstract IBusinessServices CreateBusinessServices();

        private class StoreServiceFactory : AbstractServiceFactory
        {
            private readonly ClinicStore store = new ClinicStore();

            public override IParamServices CreateParamServices() { return store; }
            public override IBusinessServices CreateBusinessServices() { return store; }
        }
    }
}

namespace ISevicesLib
{
    public interface IParamServices
    {
        IList<SupplierEntity> SelectAllSupplierByIsLabo(int isLabo);
        IList<Supplier_MaterialsEntity> SelectSupplier_MaterialsByIdSupplier(int idSupplier);
        void InsertSupplier_Materials(Supplier_MaterialsEntity supplierMaterials);
        IList<MaterialsEntity> SelectAllMaterials();
        IList<ExpenseLaboEntity> SelectAllExpenseLaboEntity();
        IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdLabo(int idLabo);
        IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdMaterialLabo(int idMaterial);
        IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdLaboAndIdMaterial(int idLabo, int idMaterial);
        IList<ExpenseLaboEntity> SelectAllExpenseLaboByDateTime(DateTime fromDate, DateTime toDate);
        IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdDateTimeLabo(int idLabo, DateTime fromDate, DateTime toDate);
        IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdDateTimeMaterialLabo(int idMaterial, DateTime fromDate, DateTime toDate);
        IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByExpenseCode(string code);
        IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByPatientName(string name);
        IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByPatientID(int idPatient);
        void InsertExpenseLabo(ExpenseLaboEntity expenseLabo);
        void UpdateExpenseLabo(ExpenseLaboEntity expenseLabo);
        void DeleteExpenseLabo(ExpenseLaboEntity expenseLabo);
    }

    public interface IBusinessServices
    {
        IList<PatientEntity> SelectAllPatient_ByName(string name);
        IList<AdditionalMaterialEntity> SelectAllAdditionalMaterial();
        void UpdateAdditionalMaterial(AdditionalMaterialEntity additionalMaterial);
        void UpdateMaterials(MaterialsEntity material);
        IList<Act_MaterialsEntity> SelectAllAct_Materials(bool withDetails);
    }

    /// <summary>The data file's tables; a record refers to another by a copy that holds its Id.</summary>
    public class ClinicData
    {
        public List<UserEntity> Users = new List<UserEntity>();
        public List<SupplierEntity> Suppliers = new List<SupplierEntity>();
        public List<MaterialsEntity> Materials = new List<MaterialsEntity>();
        public List<Supplier_MaterialsEntity> Supplier_Materials = new List<Supplier_MaterialsEntity>();
        public List<PatientEntity> Patients = new List<PatientEntity>();
        public List<ExpenseLaboEntity> ExpenseLabos = new List<ExpenseLaboEntity>();
        public List<AdditionalMaterialEntity> AdditionalMaterials = new List<AdditionalMaterialEntity>();
        public List<Examination_ActEntity> Examination_Acts = new List<Examination_ActEntity>();
        public List<Act_MaterialsEntity> Act_Materials = new List<Act_MaterialsEntity>();
    }

    public class ClinicStore : IParamServices, IBusinessServices
    {
        private static ClinicData data = new ClinicData();

        /// <summary>Replaces the whole store with the data file's tables.</summary>
        public static void Load(string path)
        {
            using (StreamReader reader = new StreamReader(path))
                data = (ClinicData)new XmlSerializer(typeof(ClinicData)).Deserialize(reader);
        }

        /// <summary>The user of that name, or the first user when no name is given.</summary>
        public static UserEntity FindUser(string userName)
        {
            return Answer(data.Users.Find(u => userName == null || u.UserName == userName));
        }

        #region Records

        private static T Copy<T>(T row)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, row);
            return (T)serializer.Deserialize(new StringReader(writer.ToString()));
        }

        private static T Answer<T>(T row) where T : class
        {
            return row == null ? null : Copy(row);
        }

        /// <summary>A new copy of the row that the reference names, or null.</summary>
        private static T Answer<T>(List<T> table, BaseEntity reference) where T : BaseEntity
        {
            return reference == null ? null : Answer(table.Find(r => r.Id == reference.Id));
        }

        private static List<T> Answer<T>(List<T> table, Predicate<T> match, Converter<T, T> answer) where T : BaseEntity
        {
            List<T> rows = table.FindAll(match).ConvertAll(answer);
            rows.Sort((a, b) => a.Id.CompareTo(b.Id));
            return rows;
        }

        private static int IndexOf<T>(List<T> table, int id) where T : BaseEntity
        {
            int index = table.FindIndex(r => r.Id == id);
            if (index < 0) throw new CommonException("Không tìm thấy dữ liệu có mã " + id + ".");
            return index;
        }

        private static void Insert<T>(List<T> table, T row) where T : BaseEntity
        {
            if (table.Exists(r => r.Id == row.Id)) throw new CommonException("Mã " + row.Id + " đã có.");
            table.Add(Copy(row));
        }

        private static void Update<T>(List<T> table, T row) where T : BaseEntity
        {
            table[IndexOf(table, row.Id)] = Copy(row);
        }

        private static bool Contains(string text, string part)
        {
            return (text ?? "").IndexOf(part, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }

        #endregion

        #region Suppliers, materials, patients

        public IList<SupplierEntity> SelectAllSupplierByIsLabo(int isLabo)
        {
            return Answer(data.Suppliers, s => s.IsLabo == isLabo, Copy);
        }

        /// <summary>Null when no supplier has that Id.</summary>
        public IList<Supplier_MaterialsEntity> SelectSupplier_MaterialsByIdSupplier(int idSupplier)
        {
            if (!data.Suppliers.Exists(s => s.Id == idSupplier)) return null;
            return Answer(data.Supplier_Materials, l => l.Supplier.Id == idSupplier, AnswerLink);
        }

        private static Supplier_MaterialsEntity AnswerLink(Supplier_MaterialsEntity row)
        {
            Supplier_MaterialsEntity link = Copy(row);
            link.Supplier = Answer(data.Suppliers, row.Supplier);
            link.Materials = Answer(data.Materials, row.Materials);
            return link;
        }

        public void InsertSupplier_Materials(Supplier_MaterialsEntity supplierMaterials)
        {
            List<Supplier_MaterialsEntity> links = data.Supplier_Materials;
            if (links.Exists(l => l.Supplier.Id == supplierMaterials.Supplier.Id && l.Materials.Id == supplierMaterials.Materials.Id))
                throw new CommonException("Nhà cung cấp này đã có vật liệu " + supplierMaterials.Materials.MaterialsName + ".");
            supplierMaterials.Id = links.Count == 0 ? 1 : links.Max(l => l.Id) + 1;
            Insert(links, supplierMaterials);
        }

        public IList<MaterialsEntity> SelectAllMaterials()
        {
            return Answer(data.Materials, m => true, Copy);
        }

        public void UpdateMaterials(MaterialsEntity material)
        {
            Update(data.Materials, material);
        }

        public IList<PatientEntity> SelectAllPatient_ByName(string name)
        {
            return Answer(data.Patients, p => Contains(p.FullName, name), Copy);
        }

        #endregion

        #region Lab expenses

        private static ExpenseLaboEntity AnswerExpense(ExpenseLaboEntity row)
        {
            ExpenseLaboEntity expense = Copy(row);
            expense.SupplierEntity = Answer(data.Suppliers, row.SupplierEntity);
            expense.MaterialEntity = Answer(data.Materials, row.MaterialEntity);
            expense.PatientEntity = Answer(data.Patients, row.PatientEntity);
            return expense;
        }

        private static IList<ExpenseLaboEntity> Expenses(Predicate<ExpenseLaboEntity> match)
        {
            return Answer(data.ExpenseLabos, e => true, AnswerExpense).FindAll(match);
        }

        /// <summary>The expense date falls on one of the days from fromDate to toDate.</summary>
        private static bool Within(ExpenseLaboEntity e, DateTime fromDate, DateTime toDate)
        {
            return e.Expense_Date.Date >= fromDate.Date && e.Expense_Date.Date <= toDate.Date;
        }

        public IList<ExpenseLaboEntity> SelectAllExpenseLaboEntity()
        {
            return Expenses(e => true);
        }

        public IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdLabo(int idLabo)
        {
            return Expenses(e => e.SupplierEntity.Id == idLabo);
        }

        public IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdMaterialLabo(int idMaterial)
        {
            return Expenses(e => e.MaterialEntity.Id == idMaterial);
        }

        /// <summary>idLabo 0 means any supplier.</summary>
        public IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdLaboAndIdMaterial(int idLabo, int idMaterial)
        {
            return Expenses(e => (idLabo == 0 || e.SupplierEntity.Id == idLabo) && e.MaterialEntity.Id == idMaterial);
        }

        public IList<ExpenseLaboEntity> SelectAllExpenseLaboByDateTime(DateTime fromDate, DateTime toDate)
        {
            return Expenses(e => Within(e, fromDate, toDate));
        }

        public IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdDateTimeLabo(int idLabo, DateTime fromDate, DateTime toDate)
        {
            return Expenses(e => e.SupplierEntity.Id == idLabo && Within(e, fromDate, toDate));
        }

        public IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdDateTimeMaterialLabo(int idMaterial, DateTime fromDate, DateTime toDate)
        {
            return Expenses(e => e.MaterialEntity.Id == idMaterial && Within(e, fromDate, toDate));
        }

        public IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByExpenseCode(string code)
        {
            return Expenses(e => Contains(e.Expense_Labo_Code, code));
        }

        public IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByPatientName(string name)
        {
            return Expenses(e => e.PatientEntity != null && Contains(e.PatientEntity.FullName, name));
        }

        public IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByPatientID(int idPatient)
        {
            return Expenses(e => e.PatientEntity != null && e.PatientEntity.Id == idPatient);
        }

        private static bool Holds<T>(List<T> table, BaseEntity reference) where T : BaseEntity
        {
            return reference != null && table.Exists(r => r.Id == reference.Id);
        }

        /// <summary>Refuses an expense that names a supplier, material or patient the store does not hold.</summary>
        private static void CheckReferences(ExpenseLaboEntity expense)
        {
            if (!Holds(data.Suppliers, expense.SupplierEntity)) throw new CommonException("Nhà cung cấp của phiếu chi không có trong dữ liệu.");
            if (!Holds(data.Materials, expense.MaterialEntity)) throw new CommonException("Vật liệu của phiếu chi không có trong dữ liệu.");
            if (!Holds(data.Patients, expense.PatientEntity)) throw new CommonException("Bệnh nhân của phiếu chi không có trong dữ liệu.");
        }

        public void InsertExpenseLabo(ExpenseLaboEntity expenseLabo)
        {
            CheckReferences(expenseLabo);
            Insert(data.ExpenseLabos, expenseLabo);
            Monitors.Monitor.InsertExpenseLabo(AnswerExpense(expenseLabo));
        }

        public void UpdateExpenseLabo(ExpenseLaboEntity expenseLabo)
        {
            CheckReferences(expenseLabo);
            Update(data.ExpenseLabos, expenseLabo);
            Monitors.Monitor.UpdateExpenseLabo(AnswerExpense(expenseLabo));
        }

        public void DeleteExpenseLabo(ExpenseLaboEntity expenseLabo)
        {
            data.ExpenseLabos.RemoveAt(IndexOf(data.ExpenseLabos, expenseLabo.Id));
            Monitors.Monitor.DeleteExpenseLabo(Answer(expenseLabo));
        }

        #endregion

        #region Clinic materials

        public IList<AdditionalMaterialEntity> SelectAllAdditionalMaterial()
        {
            return Answer(data.AdditionalMaterials, a => true, row =>
            {
                AdditionalMaterialEntity additional = Copy(row);
                additional.Material = Answer(data.Materials, row.Material);
                return additional;
            });
        }

        public void UpdateAdditionalMaterial(AdditionalMaterialEntity additionalMaterial)
        {
            Update(data.AdditionalMaterials, additionalMaterial);
        }

        /// <summary>withDetails fills each use's material and examination.</summary>
        public IList<Act_MaterialsEntity> SelectAllAct_Materials(bool withDetails)
        {
            return Answer(data.Act_Materials, u => true, row =>
            {
                Act_MaterialsEntity use = Copy(row);
                if (withDetails)
                {
                    use.Material = Answer(data.Materials, row.Material);
                    use.Examination_Act = Answer(data.Examination_Acts, row.Examination_Act);
                }
                return use;
            });
        }

        #endregion
    }
}
