/*
 * Serves GET on the Company route: JWTAuth guards it with Company.Read, and it returns what
 * CompanyRepository.GetByIdAsync gives for the CompanyId passed in.
 */
using AIOffice_Database.AIOffice_Platform;
using AIOffice_Database.AIOffice_Platform.Repository;
using AIOffice_Database.Models;
using Microsoft.AspNetCore.Mvc;

namespace Example.Controllers;

[ApiController]
[Route("[controller]")]
public class CompanyController(CompanyRepository companies) : ControllerBase
{
    [HttpGet]
    [JWTAuth("Company.Read")]
    public async Task<Company?> Get(Guid CompanyId) => await companies.GetByIdAsync(CompanyId);
}
