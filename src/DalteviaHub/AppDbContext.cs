using System;
using System.IO;
using Daltevia;
using Microsoft.EntityFrameworkCore;

namespace DalteviaHub
{
    /// <summary>
    /// The POS's SQLite database. Its schema is made, and its first rows seeded, on first use.
    /// </summary>
    public class AppDbContext : DbContext
    {
        /// <summary>
        /// The database file: daltevia.db beside the program, or the file the environment variable
        /// DALTEVIA_DB names.
        /// </summary>
        public static string DbPath { get; set; } = Environment.GetEnvironmentVariable("DALTEVIA_DB") ?? Path.Combine(AppContext.BaseDirectory, "daltevia.db");

        static string? createdPath;

        /// <summary>
        /// The first context on a database file makes it; the others use it as it is.
        /// </summary>
        public AppDbContext()
        {
            if (createdPath == DbPath) return;
            if (Database.EnsureCreated()) Seed();
            createdPath = DbPath;
        }

        public DbSet<PosInfo> PosInfos => Set<PosInfo>();
        public DbSet<StoreInfo> StoreInfos => Set<StoreInfo>();
        public DbSet<AbcRec> AbcRecs => Set<AbcRec>();
        public DbSet<Category> Categories => Set<Category>();
        public DbSet<Item> Items => Set<Item>();
        public DbSet<TableGroup> TableGroups => Set<TableGroup>();
        public DbSet<StoreTable> StoreTables => Set<StoreTable>();
        public DbSet<Order> Orders => Set<Order>();
        public DbSet<PosSetup> PosSetups => Set<PosSetup>();
        public DbSet<PosSetupDetails> PosSetupDetails => Set<PosSetupDetails>();

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlite($"Data Source={DbPath}");
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<TableGroup>().Navigation(g => g.StoreTables).AutoInclude();
            modelBuilder.Entity<Order>().Navigation(o => o.OrderDetails).AutoInclude();
        }

        /// <summary>
        /// What a first start needs: a POS not yet set up, whose hub is the development hub on this
        /// machine, the store, the item counter, a category, a table group and the setup list.
        /// </summary>
        void Seed()
        {
            PosInfos.Add(new PosInfo { PosName = "1", HubAddr = DevelopHub.DevelopAddr });
            StoreInfos.Add(new StoreInfo { StoreName = "Daltevia", Slogan = "Welcome", BusinessDate = DateTime.Today });
            AbcRecs.Add(new AbcRec { AbcRecId = (int)NumberRecType.ItemId, CurrentNumber = 1 });
            Categories.Add(new Category { Name = "Default" });
            TableGroups.Add(new TableGroup { Name = "Dining room" });
            PosSetups.AddRange(
                new PosSetup { Name = "Store", PageName = "SetupStorePage", PosSetupDetails = { new PosSetupDetails { Description = "Name, phone, ABN and address of the store" } } },
                new PosSetup { Name = "Printers", PageName = "SetupPrinterPage", PosSetupDetails = { new PosSetupDetails { Description = "Receipt and kitchen printers" } } },
                new PosSetup { Name = "Options", PageName = "SetupOptionPage", PosSetupDetails = { new PosSetupDetails { Description = "Menu items and their prices" } } });
            SaveChanges();
        }
    }
}
