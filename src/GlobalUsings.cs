global using Furion.DatabaseAccessor;
global using Furion.DependencyInjection;
global using SqlSugar;
