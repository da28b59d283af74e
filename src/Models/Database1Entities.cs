/*
 * Opens the EF session over seven tables: admins, plus invoices, products and settings for both
 * Atlantic and Brother. Each service builds its own instance and works through these sets.
 */
namespace Atlantic_Project.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public class Database1Entities : DbContext
    {
        /// <summary>
        /// The name= form reads this connection string from config and fails if the entry is
        /// missing.
        /// </summary>
        public Database1Entities()
            : base("name=Database1Entities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Blocks code-first model building, so the model has to come from the mapping metadata
            // in the connection string.
            throw new UnintentionalCodeFirstException();
        }

        public virtual DbSet<Admin> Admins { get; set; }
        public virtual DbSet<Atlantic_Invoice> Atlantic_Invoice { get; set; }
        public virtual DbSet<Atlantic_Product> Atlantic_Product { get; set; }
        public virtual DbSet<Atlantic_Setting> Atlantic_Setting { get; set; }
        public virtual DbSet<Brother_Invoice> Brother_Invoice { get; set; }
        public virtual DbSet<Brother_Product> Brother_Product { get; set; }
        public virtual DbSet<Brother_Setting> Brother_Setting { get; set; }
    }
}
